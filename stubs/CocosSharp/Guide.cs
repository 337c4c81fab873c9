// Stand-in for XNA GamerServices' Guide, which MonoGame 3.8 lacks: EndShowMessageBox returns null, as no message box is ever shown.
using System;

namespace CocosSharp
{
    public static class Guide
    {
        public static int? EndShowMessageBox(IAsyncResult result) => null;
    }
}
