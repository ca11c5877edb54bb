// Stand-in for Unity's UnityEngine.UI: graphics (Text, Image, RawImage, effects), selectables, the canvas raycaster.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
        static Material defaultMaterial;
        Material mat;
        public Color color = Color.white;
        public bool raycastTarget = true;
        /// <summary>The material set, else the shared default UI material (never null, as in Unity).</summary>
        public Material material
        {
            get => mat ?? (defaultMaterial ??= new Material(Shader.Find("UI/Default")) { name = "Default UI Material" });
            set => mat = value;
        }
        public RectTransform rectTransform => (RectTransform)transform;

        // Overlay canvas: a UI object's position is in screen pixels; its rect is scaled by itself and its parents.
        internal bool Contains(Vector2 p)
        {
            Vector3 s = Vector3.one;
            for (var t = transform; t != null; t = t.parent) s = new Vector3(s.x * t.localScale.x, s.y * t.localScale.y, 1);
            var r = rectTransform.rect;
            var o = transform.position;
            float x0 = o.x + r.x * s.x, x1 = o.x + (r.x + r.width) * s.x, y0 = o.y + r.y * s.y, y1 = o.y + (r.y + r.height) * s.y;
            return p.x >= Mathf.Min(x0, x1) && p.x <= Mathf.Max(x0, x1) && p.y >= Mathf.Min(y0, y1) && p.y <= Mathf.Max(y0, y1);
        }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
        public Text() { color = new Color(50 / 255f, 50 / 255f, 50 / 255f); }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
        /// <summary>Sizes the rect to the sprite's pixel size.</summary>
        public void SetNativeSize() { if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height); }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    public class Shadow : Behaviour { }
    public class Outline : Shadow { }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        /// <summary>Listeners added at run time; a copy made by Instantiate starts with none, as in Unity.</summary>
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        float max = 1, val;
        public float maxValue { get => max; set { max = value; this.value = val; } }
        /// <summary>Kept between 0 and maxValue.</summary>
        public float value { get => val; set => val = Mathf.Clamp(value, 0, max); }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class Dropdown : Selectable
    {
        /// <summary>Index of the chosen option.</summary>
        public int value;
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
    }

    /// <summary>Hits, topmost first, the raycast-target graphics under this canvas that contain the pointer.</summary>
    public class GraphicRaycaster : Behaviour
    {
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var hits = transform.Walk().Where(t => t.gameObject.activeInHierarchy)
                .Select(t => t.gameObject.components.OfType<Graphic>().FirstOrDefault())
                .Where(g => g != null && g.enabled && g.raycastTarget && g.Contains(eventData.position)).Reverse().ToList();
            foreach (var g in hits) resultAppendList.Add(new RaycastResult { gameObject = g.gameObject });
        }
    }
}
