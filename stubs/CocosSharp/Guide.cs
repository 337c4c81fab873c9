// Stand-in for XNA GamerServices' Guide, which MonoGame 3.8 lacks (the CocosSharp stand-in holds it so the game's
// unqualified calls bind): no message box is ever shown, so there is never a chosen button.
using System;

namespace CocosSharp
{
    public static class Guide
    {
        public static int? EndShowMessageBox(IAsyncResult result) => null;
    }
}
