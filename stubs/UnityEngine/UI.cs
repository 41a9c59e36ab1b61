// A plain stand-in for Unity's UI, which cannot run here: texts, images and the slider keep what the
// scripts and the start set on them; nothing is drawn.
using System;

namespace UnityEngine.UI {

	public class Sprite {
		public string name;
	}

	public class Text : Behaviour {
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	/// <summary>Its value stays between minValue and maxValue, as a slider that a player drags does.</summary>
	public class Slider : Behaviour {

		float min = 0f;
		float max = 1f;
		float current;

		public float minValue {
			get { return min; }
			set { min = value; this.value = current; }
		}

		public float maxValue {
			get { return max; }
			set { max = value; this.value = current; }
		}

		public float value {
			get { return current; }
			set { current = Math.Max(min, Math.Min(max, value)); }
		}
	}
}
