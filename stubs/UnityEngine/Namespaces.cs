// Stand-ins for two namespaces the scripts name only in using lines; nothing in them is called.
namespace UnityEngine.SocialPlatforms.GameCenter
{
}

namespace SampleClassLibrary
{
}
