/*
 * When enabled, picks one of five themes at random, loads its textures into shared materials and
 * builds a 15-row by 16-column grid of clone objects. Each cell's code goes in matrix, its object
 * in matrixGO and its world position in matrixposition; grenaderotate reads and rewrites these
 * arrays through AllRefrence. The edge is all Box cells, four fixed blocks are always open, and
 * the rest are filled at random under a rule that keeps walls and stones apart. Enabling turns the
 * player and button scripts on, and disabling turns the players off and destroys every clone.
 */
using UnityEngine;

public class RandomLevel : MonoBehaviour
{
		#region Variable-------------------->
		//Scripts
		public AllRefrence Allref;
		public GameObject Box, BoxClones;
		public GameObject Cone, ConeClone;
		public GameObject House, HouseClone;
		public GameObject wall, WallClone;
		public GameObject brick, brickClone;
		public GameObject stone, stoneClone;
		public Material BoxTex, ConeTex, HouseTex, wallTex, brickTex, stoneTex;
		/// <summary>
		/// Cell codes set here are 1 border box, 2 cone, 3 house, 4 wall, 5 brick, 6 stone and 7
		/// open; rows are 0-14 and columns 0-15.
		/// </summary>
		public int[,] matrix = new int[15, 16];
		/// <summary>
		/// Holds the clone made for a cell; cells that come out as 7 get no new entry here.
		/// </summary>
		public GameObject[,] matrixGO = new GameObject[15, 16];
		/// <summary>
		/// Every cell gets a position, whether or not it holds an object, so other scripts can move
		/// to or spawn at any cell.
		/// </summary>
		public Vector3[,] matrixposition = new Vector3[15, 16];
		/// <summary>
		/// v3 is the running placement point used while Stage walks the grid.
		/// </summary>
		public Vector3 v3, v2;

		public Material BgMat;

		GameObject cube;

		#endregion

		#region Awake-------------------->
		void OnEnable ()
		{
		GoogleAnalytics.instance.Add( new GALevel("Game Area") );
		// Both fields are declared at the end of the class; the first loses its renderer and the
		// second its collider while the level is on.
		morebtn2.renderer.enabled = false;
		morebtn.collider.enabled = false;
			// The integer Range excludes its maximum, so theme is 1-5.
			int theme = Random.Range (1, 6);

			// All five cases differ only in the theme number used for the texture folder and the
			// background name.
			switch (theme) {

			case 1:
				TextureAssign ("level 1", "background1");
				Stage ();
				break;

			case 2:
				TextureAssign ("level 2", "background2");
				Stage ();
				break;


			case 3:
				TextureAssign ("level 3", "background3");
				Stage ();
				break;

			case 4:
				TextureAssign ("level 4", "background4");
				Stage ();
				break;

			case 5:
				TextureAssign ("level 5", "background5");

				Stage ();
				break;
			}

			Allref.ScriptOfButtonController.enabled = true;
			Allref.ScriptOfPlayer.enabled = true;
			Allref.ScriptOfPlayer2.enabled = true;
			Allref.ScriptOfPlayer3.enabled = true;
			Allref.ScriptOfPlayer4.enabled = true;
			
			

		}

		/// <summary>
		/// Loads the background and six blocker textures, numbered 1-6 in the order Box, Cone,
		/// House, wall, brick, stone, into shared materials, so every clone using a material shows
		/// the new theme; a missing asset leaves that texture null.
		/// </summary>
		void TextureAssign (string lvlno, string bgs)
		{
			BgMat.mainTexture = Resources.Load ("Background/" + bgs)as Texture2D;
			BoxTex.mainTexture = Resources.Load ("Playarea/" + lvlno + "/blocker/1")as Texture2D;
			ConeTex.mainTexture = Resources.Load ("Playarea/" + lvlno + "/blocker/2")as Texture2D;
			HouseTex.mainTexture = Resources.Load ("Playarea/" + lvlno + "/blocker/3")as Texture2D;
			wallTex.mainTexture = Resources.Load ("Playarea/" + lvlno + "/blocker/4")as Texture2D;
			brickTex.mainTexture = Resources.Load ("Playarea/" + lvlno + "/blocker/5")as Texture2D;
			stoneTex.mainTexture = Resources.Load ("Playarea/" + lvlno + "/blocker/6")as Texture2D;
			// Frees the previous theme's textures once the materials no longer reference them.
			Resources.UnloadUnusedAssets();
			
		}
		
		#endregion
		
		#region Stage -------------->
		void Stage ()
		{
			
			// Cells are laid out from the Box prototype's position at z -0.2; for example, column
			// 3 of row 0 sits at Box.x plus three times Box's x scale.
			v3 = Box.transform.localPosition;

			v2 = v3;
			v3.z = -0.2f;
			for (int i = 0; i < 15; i++) {
						for (int j = 0; j < 16; j++) {
								// The edge is rows 0 and 14 and columns 0 and 15, which is 2×16 +
								// 2×13 = 58 Box cells, and it lets the inner branch read i-1 and
								// j-1 safely.
								if (i == 0 || j == 0 || i == 14 || j == 15) {

										matrix [i, j] = 1;
										CreatingCube (Box, i, j, "Box", BoxClones, v3);

				
								} else if (i == 4 && j == 3 || i == 4 && j == 4 || i == 4 && j == 5 ||
                                    i == 3 && j == 4 || i == 3 && j == 3 || i == 3 && j == 5 || 
                                    i == 5 && j == 5 || i == 5 && j == 3 || i == 5 && j == 4 ||
                                    i == 3 && j == 2 || i == 4 && j == 2 || i == 5 && j == 2 ||
                                    i == 3 && j == 6 || i == 4 && j == 6 || i == 5 && j == 6 ||
                                    i == 9 && j == 4 || i == 10 && j == 3 || i == 10 && j == 4 ||
                                    i == 10 && j == 5 || i == 9 && j == 3 || i == 9 && j == 5 ||
                                    i == 11 && j == 3 || i == 11 && j == 5 || i == 11 && j == 4 ||
                                    i == 9 && j == 2 || i == 10 && j == 2 || i == 11 && j == 2 ||
                                    i == 9 && j == 6 || i == 10 && j == 6 || i == 11 && j == 6 ||
                                    i == 3 && j == 13 || i == 4 && j == 12 || i == 4 && j == 13 ||
                                    i == 4 && j == 14 || i == 5 && j == 13 || i == 3 && j == 12 ||
                                    i == 3 && j == 14 || i == 5 && j == 12 || i == 5 && j == 14 ||
                                    i == 3 && j == 11 || i == 4 && j == 11 || i == 5 && j == 11 ||
                                    i == 9 && j == 13 || i == 10 && j == 12 || i == 10 && j == 13 ||
                                        i == 10 && j == 14 || i == 11 && j == 13 || i == 9 && j == 12 ||
                                        i == 11 && j == 12 || i == 9 && j == 14 || i == 11 && j == 14 ||
                                    i == 9 && j == 11 || i == 10 && j == 11 || i == 11 && j == 11) {


										// The listed cells form four open blocks: rows 3-5 and
										// 9-11, each crossed with columns 2-6 and 11-14, 54 cells
										// that never get an object.
										matrix [i, j] = 7;
										matrixposition [i, j] = v3;
								} else {
										bool retry;
										do {
										retry = false;
										// The integer range excludes its maximum, so a roll gives
										// 2-7.
										matrix [i, j] = Random.Range (2, 8);
										if (matrix [i, j] == 4) {
												// A wall is rolled again if the cell above, to the
												// left or up-left holds a wall or stone; those cells
												// were filled earlier in this same pass. The loop
												// always ends because 2, 3, 5 and 7 never retry.
												if (matrix [i - 1, j] == 4 || matrix [i, j - 1] == 4 || matrix [i - 1, j - 1] == 4 || matrix [i - 1, j] == 6 || matrix [i, j - 1] == 6 || matrix [i - 1, j - 1] == 6) {
														
														retry = true;
												} else {
														CreatingCube (wall, i, j, "wall", WallClone, v3);
												}
								
										} else if (matrix [i, j] == 6) {
												// The same rule applies to stones, so no wall or
												// stone touches another from above, the left or the
												// upper left.
												if (matrix [i - 1, j] == 6 || matrix [i, j - 1] == 6 || matrix [i - 1, j - 1] == 6 || matrix [i - 1, j] == 4 || matrix [i, j - 1] == 4 || matrix [i - 1, j - 1] == 4) {
														
														retry = true;
												} else {
														CreatingCube (stone, i, j, "Stone", stoneClone, v3);
												}
								
				
										} else if (matrix [i, j] == 2) {
												CreatingCube (Cone, i, j, "Cone", ConeClone, v3);
                                        }
									   else if (matrix[i, j] == 3) {
												CreatingCube (House, i, j, "House", HouseClone, v3);
										} else if (matrix [i, j] == 5) {
												CreatingCube (brick, i, j, "Brick", brickClone, v3);
										} else if (matrix [i, j] == 7) {
												// A rolled 7 leaves the cell open with no object.
												matrixposition [i, j] = v3;
										}
										} while (retry);
								
				
								}
								// Each column shifts right by the Box prototype's x scale.
								v3.x = v3.x + Box.transform.localScale.x;
						}
			
						// Rows after the first restart at this fixed x and step down 0.6 units.
						v3.x = -6.353186f;
						v3.y = v3.y - 0.6f;
				}

		}
		#endregion
		#region Other Functions -------------------->

		/// <summary>
		/// Clones the prototype, records it and its position for the cell, and places it under the
		/// group object so OnDisable can find and destroy it. The name is the row and column digits
		/// followed by the type, e.g. row 3, column 12, Cone gives "312Cone".
		/// </summary>
		void CreatingCube (GameObject go, int row, int column, string nameofcube, GameObject parents, Vector3 position)
		{
			cube = Instantiate (go, position, Quaternion.identity)as GameObject;
			
			matrixGO [row, column] = cube;

			Transform gg = cube.transform;
			
			matrixposition [row, column] = position;
			
			cube.name = row.ToString () + column.ToString () + nameofcube;
			cube.SetActive (true);
			
			gg.parent = parents.transform;
		}

		/// <summary>
		/// Passes through to ButtonController.Okk2; Can does the same for Can2.
		/// </summary>
		void Okk ()
		{
			Allref.ScriptOfButtonController.Okk2 ();
		}

		void Can ()
		{
			Allref.ScriptOfButtonController.Can2 ();
		}
		/// <summary>
		/// Destroys every clone under the six parent groups so the next OnEnable builds on empty
		/// parents, then forces a full garbage collection.
		/// </summary>
		void OnDisable ()
		{
			Allref.ScriptOfPlayer.enabled = false;
			Allref.ScriptOfPlayer2.enabled = false;
			Allref.ScriptOfPlayer3.enabled = false;
			Allref.ScriptOfPlayer4.enabled = false;
			
			int boxCount = BoxClones.transform.childCount;
			for (int k = boxCount - 1; k >= 0; k--) {
				Destroy (BoxClones.transform.GetChild (k).gameObject);
			}
			int coneCount = ConeClone.transform.childCount;
			for (int l = coneCount - 1; l >= 0; l--) {
				Destroy (ConeClone.transform.GetChild (l).gameObject);
			}
			int houseCount = HouseClone.transform.childCount;
			for (int m = houseCount - 1; m >= 0; m--) {
				Destroy (HouseClone.transform.GetChild (m).gameObject);
			}
			int wallCount = WallClone.transform.childCount;
			for (int n = wallCount - 1; n >= 0; n--) {
				Destroy (WallClone.transform.GetChild (n).gameObject);
			}
			int brickCount = brickClone.transform.childCount;
			for (int o = brickCount - 1; o >= 0; o--) {
				Destroy (brickClone.transform.GetChild (o).gameObject);
			}
			int stoneCount = stoneClone.transform.childCount;
			for (int p = stoneCount - 1; p >= 0; p--) {
				Destroy (stoneClone.transform.GetChild (p).gameObject);
			}
			
			System.GC.Collect();
		}

		#endregion
		#region Variable
		public GameObject morebtn;
		public GameObject morebtn2;
		#endregion
}
