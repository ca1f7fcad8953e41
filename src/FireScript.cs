using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One blast arm spreads up to three cells from (i, j) in one direction. Grid codes this class
/// reads: 9, 90, 900 and 9000 mark players 1..4. Codes 41..44 mark burning cells by owner.
/// </summary>
public class FireScript : MonoBehaviour {

	public AllRefrence Allref;
	int a;
	int b;
	int c;
	int plno;
	public GameObject Fire_Child;
	int f;
	int g;
	float u;
	float v;
	float p;
	float r;
	bool hardwall;
	public List<int> blastmatriX;
	public List<int> blastmatriY;
	int blastint;
	// Use this for initialization
	void OnEnable () {
		blastint=0;
		hardwall=false;
		if(Allref==null)
		{
			Allref=GameObject.Find ("Allref").GetComponent<AllRefrence>();
		}
	}
	
	/// <summary>
	/// Direction 0..3 sets the unit step (p, r) on the grid. Any other value starts no blast, so
	/// this object is never destroyed.
	/// </summary>
	public void FireFire(int i,int j,int dirction,int playernumber){
		a=i;
		b=j;
		c=dirction;
		plno=playernumber;
		switch(c)
		{	case 0: 
				p=1f;
				r=0;
				StartCoroutine(showblast(a,b,p,r));
				break;
			case 1:
				r=1;
				p=0f;
				StartCoroutine(showblast(a,b,p,r));
				break;
			case 2:
				p=-1f;
				r=0f;
				StartCoroutine(showblast(a,b,p,r));
				break;
			case 3:
				p=0f;	
				r=-1f;
				StartCoroutine(showblast(a,b,p,r));
				break;
		}
	}

	void Start(){
	}
	IEnumerator showblast(int a, int b,float p,float r){
		u=a;
		v=b;
		// Each step waits 0.1s, so the blast reaches its full three cells over about 0.3s; the
		// loop ends early once the blast leaves the grid or a hard wall was hit.
		for(int k = 1; k<= 3; k++)
		{
			yield return new WaitForSeconds(0.1f);
			u = u + p;
			v = v + r;
			f=(int)u;
			g=(int)v;
			// The bounds are 0..14 for f and 0..15 for g. Once hardwall is set it stays set until
			// OnEnable runs again, so every later step breaks out of the loop.
			if(f>-1 && f<15 && g>-1 && g<16 && !hardwall)
			{
				
				// The checks for 9000, 900, 9 and 90 are separate ifs rather than an else chain,
				// and each one overwrites the cell with 41..44, so a cell can match at most one of
				// them.
				if(Allref.ScriptOfRandomLevel.matrix[f,g] == 9000)
				{
					Allref.ScriptOfPlayer4.PlayerHit(plno);
					blastint++;
					blastmatriX.Add(f);
					blastmatriY.Add(g);
					if(plno==1)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=41;}
					else if(plno==2)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=42;}
					else if(plno==3)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=43;}
					else if(plno==4)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=44;}
				}
				if(Allref.ScriptOfRandomLevel.matrix[f,g] == 900)
				{
					
					Allref.ScriptOfPlayer3.PlayerHit(plno);
					blastint++;
					blastmatriX.Add(f);
					blastmatriY.Add(g);
					if(plno==1)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=41;}
					else if(plno==2)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=42;}
					else if(plno==3)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=43;}
					else if(plno==4)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=44;}
				}
				if(Allref.ScriptOfRandomLevel.matrix[f,g] == 9)
				{
					
					Allref.ScriptOfPlayer.PlayerHit(plno);
					blastint++;
					blastmatriX.Add(f);
					blastmatriY.Add(g);
					if(plno==1)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=41;}
					else if(plno==2)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=42;}
					else if(plno==3)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=43;}
					else if(plno==4)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=44;}
				}
				if(Allref.ScriptOfRandomLevel.matrix[f,g] == 90)
				{
					Allref.ScriptOfPlayer2.PlayerHit(plno);
					blastint++;
					blastmatriX.Add(f);
					blastmatriY.Add(g);
					if(plno==1)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=41;}
					else if(plno==2)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=42;}
					else if(plno==3)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=43;}
					else if(plno==4)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=44;}
				}
				// This if begins the only else chain. A cell that matched a player code above now
				// holds 41..44, so it drops into the final else and also gets a flame sprite.
				if(Allref.ScriptOfRandomLevel.matrix[f,g] == 2 || Allref.ScriptOfRandomLevel.matrix[f,g] == 3 || Allref.ScriptOfRandomLevel.matrix[f,g] == 5 || Allref.ScriptOfRandomLevel.matrix[f,g] == 30 || Allref.ScriptOfRandomLevel.matrix[f,g] == 34){
					Allref.ScriptOfRandomLevel.matrixGO[f,g].SetActive(false);
					// This 7 is overwritten right away by the 41..44 mark below. The cell only
					// returns to 7 when BlastFire clears the marks.
					Allref.ScriptOfRandomLevel.matrix[f,g]=7;
					blastint++;
					blastmatriX.Add(f);
					blastmatriY.Add(g);
					if(plno==1)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=41;}
					else if(plno==2)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=42;}
					else if(plno==3)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=43;}
					else if(plno==4)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=44;}
					GameObject sb1 = Instantiate(Fire_Child,Allref.ScriptOfRandomLevel.matrixposition[f,g],Quaternion.identity) as GameObject;
					StartCoroutine(BlastFire(sb1));
					Transform gg = sb1.transform;
					gg.parent = transform;
					// The name joins the two indices with no separator, so it is not unique. For
					// example, cell (1,12) and cell (11,2) both become "112fireblasts".
					sb1.name = f.ToString()+g.ToString()+"fireblasts";
					sb1.SetActive(true);
				}
				else if(Allref.ScriptOfRandomLevel.matrix[f,g] == 1 || Allref.ScriptOfRandomLevel.matrix[f,g] == 4 || Allref.ScriptOfRandomLevel.matrix[f,g] == 6|| Allref.ScriptOfRandomLevel.matrix[f,g] == 8){
					hardwall=true;
				}
				
				else if(Allref.ScriptOfRandomLevel.matrix[f,g] == 10 || Allref.ScriptOfRandomLevel.matrix[f,g] == 11 || Allref.ScriptOfRandomLevel.matrix[f,g] == 12 || Allref.ScriptOfRandomLevel.matrix[f,g] == 13 || Allref.ScriptOfRandomLevel.matrix[f,g] == 14 || Allref.ScriptOfRandomLevel.matrix[f,g] == 15 || Allref.ScriptOfRandomLevel.matrix[f,g] == 16 || Allref.ScriptOfRandomLevel.matrix[f,g] == 17 || Allref.ScriptOfRandomLevel.matrix[f,g] == 18 || Allref.ScriptOfRandomLevel.matrix[f,g] == 19 || Allref.ScriptOfRandomLevel.matrix[f,g] == 20 || Allref.ScriptOfRandomLevel.matrix[f,g] == 21){
					GameObject sb2 = Instantiate(Fire_Child,Allref.ScriptOfRandomLevel.matrixposition[f,g],Quaternion.identity) as GameObject;
					StartCoroutine(BlastFire(sb2));
					Transform gh = sb2.transform;
					gh.parent = transform;
					sb2.name = f.ToString()+g.ToString()+"fireblasts";
					sb2.SetActive(true);
				}
				else
				{
					blastint++;
					blastmatriX.Add(f);
					blastmatriY.Add(g);
					if(plno==1)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=41;}
					else if(plno==2)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=42;}
					else if(plno==3)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=43;}
					else if(plno==4)
					{Allref.ScriptOfRandomLevel.matrix[f,g]=44;}
					GameObject sb2 = Instantiate(Fire_Child,Allref.ScriptOfRandomLevel.matrixposition[f,g],Quaternion.identity) as GameObject;
					StartCoroutine(BlastFire(sb2));
					Transform gj = sb2.transform;
					gj.parent = transform;
					sb2.name = f.ToString()+g.ToString()+"fireblasts";
					sb2.SetActive(true);
				}
			}
			else{
				// Leaving the loop still reaches the 3s wait below, so the object outlives every
				// 1.1s BlastFire flash before it is destroyed.
				break;
			}
		}
		yield return new WaitForSeconds(3f);
		Destroy(gameObject);
	}

	/// <summary>
	/// The flash alternates between two textures, 11 frames at 0.1s each, for about 1.1s in total.
	/// </summary>
	IEnumerator BlastFire(GameObject go){
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.5")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.6")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.5")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.6")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.5")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.6")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.5")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.6")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.5")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.6")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		go.renderer.material.mainTexture=Resources.Load("Power/Use/21.5")as Texture2D;
		yield return new WaitForSeconds(0.1f);
		// Each flash resets every recorded cell to 7, not only its own cell. Cells already reset
		// are simply written again.
		for(int m=0;m<blastmatriX.Count;m++)
		{
			Allref.ScriptOfRandomLevel.matrix[blastmatriX[m],blastmatriY[m]]=7;
		}
		Destroy(go);
	}
}
