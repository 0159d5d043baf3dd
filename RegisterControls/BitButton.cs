/*
 * Button that never draws the dotted focus rectangle, even with keyboard focus.
 */
using System.Windows.Forms;

namespace RegisterControls
{
    public class BitButton : Button
    {
        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }
    }
}
