// Stand-in for Unity's UnityEngine.UI: the text that the scripts write, with no renderer behind it.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
