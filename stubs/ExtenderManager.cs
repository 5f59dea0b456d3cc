// Stand-in for the title engine's extender manager. The engine is a renderer that this project
// does not hold; this class only lets App start and stop the editor without it.
namespace Api
{
    public class ExtenderManager
    {
        /// <summary>
        /// Starts the title engine; the stand-in has no engine to start.
        /// </summary>
        public void Initialize(bool initialize)
        {
        }

        /// <summary>
        /// Stops the title engine; the stand-in has no engine to stop.
        /// </summary>
        public void Shutdown()
        {
        }
    }
}
