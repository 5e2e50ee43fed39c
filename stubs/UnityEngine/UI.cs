// Stands in for the engine's UI components.
namespace UnityEngine.UI
{
	public class Button : Component
	{
	}

	public class Text : Component
	{
		public string text;
	}

	// Its value always lies between minValue and maxValue.
	public class Slider : Component
	{
		float min, max = 1, current;

		public float minValue { get { return min; } set { min = value; this.value = current; } }

		public float maxValue { get { return max; } set { max = value; this.value = current; } }

		public float value { get { return current; } set { current = Mathf.Clamp(value, min, max); } }
	}
}
