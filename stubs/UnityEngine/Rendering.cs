// Stand-in for the Unity engine (UnityEngine): renderers, sprites, text meshes, textures and 2D colliders (nothing is drawn).
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public bool castShadows = true;
        public bool receiveShadows = true;
        public Material material;

        public virtual Bounds bounds
        {
            // A renderer without its own override, such as MeshRenderer, reports a zero-size box
            // at its position, whereas Unity measures the actual mesh.
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        // The sprite's box, scaled and moved by the object's transform (axis-aligned).
        public override Bounds bounds
        {
            get
            {
                if (sprite == null)
                {
                    return base.bounds;
                }
                Vector3 s = transform.lossyScale;
                Vector3 size = new Vector3(sprite.rect.width * System.Math.Abs(s.x), sprite.rect.height * System.Math.Abs(s.y), 0f) / sprite.pixelsPerUnit;
                // The box is always centred on the transform's position and ignores rotation.
                // Unity offsets it by the sprite's pivot and makes it enclose the rotated sprite.
                return new Bounds(transform.position, size);
            }
        }
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public sealed class Sprite : Object
    {
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; } = 1f;

        // A blank sprite has no pixels and no size.
        internal static Sprite Blank(string name)
        {
            return new Sprite { name = name, rect = new Rect(0f, 0f, 0f, 0f) };
        }
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8,
    }

    public enum TextAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
    }

    public sealed class TextMesh : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
        public float characterSize = 1f;
        public TextAnchor anchor = TextAnchor.UpperLeft;
        public TextAlignment alignment = TextAlignment.Left;
        public Font font;
    }

    public sealed class Font : Object
    {
    }

    public sealed class Material : Object
    {
    }

    public static class Shader
    {
        public static void WarmupAllShaders() { }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
    }

    // A blank texture: sizes only, no pixels.
    public sealed class Texture2D : Object
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }
        public int height { get; private set; }

        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class Collider2D : Behaviour
    {
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 center = Vector2.zero;
    }
}
