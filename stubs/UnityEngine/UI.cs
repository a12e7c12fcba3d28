// Stand-in for Unity's UI components (UnityEngine.UI): Text, Slider and Image; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		internal override string State() => base.State() + ", text \"" + text + "\"";
	}

	public class Slider : Behaviour
	{
		public float value;
		internal override string State() => base.State() + ", value " + value;
	}

	public class Image : Behaviour { }
}
