// Stand-in for Unity's transforms: positions in the hierarchy (every object carries a RectTransform, as in a UI scene).
namespace UnityEngine
{
    public partial class Transform
    {
        Vector3 localPos, scale = Vector3.one, euler;
        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Vector3 localScale { get => scale; set => scale = value; }
        public Quaternion localRotation { get => Quaternion.Euler(euler); set => euler = value.eulerAngles; }
        public Vector3 position
        {
            // Unlike Unity, the parent's rotation and scale are ignored: the world position is the
            // parent's position plus the local one.
            get => parent == null ? localPos : parent.position + localPos;
            set => localPos = parent == null ? value : value - parent.position;
        }
        public Vector3 eulerAngles
        {
            get => parent == null ? euler : parent.eulerAngles + euler;
            set => euler = parent == null ? value : value - parent.eulerAngles;
        }
        public Quaternion rotation { get => Quaternion.Euler(eulerAngles); set => eulerAngles = value.eulerAngles; }
        internal void CopyFrom(Transform t) { localPos = t.localPos; scale = t.scale; euler = t.euler; }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
    }
}
