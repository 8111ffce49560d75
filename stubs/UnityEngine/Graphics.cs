// Stand-in for Unity's immediate drawing APIs GL, Graphics and GUI (Unity can't run here): there
// is no screen, so drawing calls draw nothing; a GUI button is clicked by the pointer the host places.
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
        // Draws a button (nothing is drawn here) and returns true on the frame the left mouse button
        // goes down with the pointer inside it. GUI counts from the top left, the pointer from the bottom left.
        public static bool Button(Rect position, string text)
        {
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }
    }
}
