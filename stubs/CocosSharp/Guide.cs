// Stand-in for XNA GamerServices' Guide, which MonoGame 3.8 lacks (kept in namespace CocosSharp, which every caller
// imports). EndShowMessageBox returns null: no message box is ever shown, so no button is ever chosen.
using System;

namespace CocosSharp
{
    public static class Guide
    {
        public static int? EndShowMessageBox(IAsyncResult result) => null;
    }
}
