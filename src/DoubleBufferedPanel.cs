/*
 * Panel with double buffering switched on, so repaints are drawn off-screen and flicker less.
 */
using System.Windows.Forms;

namespace gpx2img
{
    public sealed class DoubleBufferedPanel : Panel
    {
        public DoubleBufferedPanel()
        {
            this.DoubleBuffered = true;
        }
    }
}
