// Stand-in for Unity's immediate drawing APIs GL, Graphics and GUI (Unity can't run here): there
// is no screen, so drawing calls draw nothing and GUI controls are never clicked (no mouse here).
namespace UnityEngine
{
    public static class GL
    {
        public const int TRIANGLES = 4;
        public const int TRIANGLE_STRIP = 5;
        public const int QUADS = 7;
        public const int LINES = 1;
        public const int LINE_STRIP = 2;

        public static void PushMatrix()
        {
        }

        public static void PopMatrix()
        {
        }

        public static void LoadOrtho()
        {
        }

        public static void Begin(int mode)
        {
        }

        public static void End()
        {
        }

        public static void Color(Color c)
        {
        }

        public static void TexCoord2(float x, float y)
        {
        }

        public static void Vertex3(float x, float y, float z)
        {
        }
    }

    public static class Graphics
    {
        // Copies source into dest through mat's shader in Unity; nothing is rendered here.
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }

        public static void Blit(Texture source, RenderTexture dest)
        {
        }
    }

    public static class GUI
    {
        // Draws a button and returns true on the frame it is clicked; there is no mouse here.
        public static bool Button(Rect position, string text)
        {
            return false;
        }
    }
}
