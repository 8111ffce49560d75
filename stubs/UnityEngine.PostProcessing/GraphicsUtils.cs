// Stand-in for GraphicsUtils of Unity's post-processing stack v1 (UnityEngine.PostProcessing), which can't be
// had here. Only Destroy, which the game's MaterialFactory calls.
namespace UnityEngine.PostProcessing
{
    public static class GraphicsUtils
    {
        /// <summary>
        /// Destroys an engine object, if there is one.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Object.Destroy(obj);
            }
        }
    }
}
