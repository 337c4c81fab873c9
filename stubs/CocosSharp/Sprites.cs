// Stand-in for the CocosSharp engine (nothing is drawn): sprites, sheets, animations and labels; no art ships, so textures are 64 x 64 placeholders.
using System;
using System.Collections.Generic;

namespace CocosSharp
{
    public class CCSprite : CCNode
    {
        internal static readonly CCSize MissingArtSize = new CCSize(64f, 64f);

        internal readonly string FileName;

        public CCSprite()
        {
            AnchorPoint = AnchorMiddle;
        }

        public CCSprite(string fileName, CCRect? texRectInPixels = null) : this()
        {
            FileName = fileName;
            contentSize = texRectInPixels.HasValue ? texRectInPixels.Value.Size : MissingArtSize;
        }

        public CCSprite(CCSpriteFrame spriteFrame) : this()
        {
            contentSize = spriteFrame == null ? MissingArtSize : spriteFrame.Size;
        }

        public bool FlipX { get; set; }

        public bool FlipY { get; set; }
    }

    public class CCSpriteFrame
    {
        internal readonly CCSize Size;

        internal CCSpriteFrame(CCSize size)
        {
            Size = size;
        }
    }

    // A sheet whose art is missing: one placeholder frame.
    public class CCSpriteSheet
    {
        public CCSpriteSheet(string fileName)
        {
            Frames = new List<CCSpriteFrame> { new CCSpriteFrame(CCSprite.MissingArtSize) };
        }

        public List<CCSpriteFrame> Frames { get; }
    }

    public class CCAnimation
    {
        internal readonly float Duration;

        public CCAnimation(CCSpriteSheet sheet, float delay)
        {
            int frames = sheet == null ? 0 : sheet.Frames.Count;
            Duration = frames * Math.Max(0f, delay);
        }
    }

    // Sized from its text: about half the font size per character, 1.2 × the font size per line;
    // Dimensions, when set, fix the width (the text wraps) and, when not zero, the height.
    public class CCLabel : CCNode
    {
        readonly float fontSize;

        /// <summary>
        /// fontName and labelFormat are ignored here, and only fontSize feeds the size estimate.
        /// CocosSharp renders the text in the named font and format.
        /// </summary>
        public CCLabel(string text, string fontName, float fontSize, CCLabelFormat labelFormat)
        {
            Text = text;
            this.fontSize = fontSize;
            AnchorPoint = AnchorMiddle;
        }

        public CCLabel(string text, string fntFile, float fontSize) : this(text, fntFile, fontSize, CCLabelFormat.SystemFont)
        {
        }

        public string Text { get; set; }

        public CCTextAlignment HorizontalAlignment { get; set; } = CCTextAlignment.Center;

        public CCSize Dimensions { get; set; }

        internal override CCSize GetContentSize()
        {
            float charWidth = 0.5f * fontSize, lineHeight = 1.2f * fontSize;
            var size = Dimensions;
            float width = 0f;
            int lines = 0;
            foreach (var line in (Text ?? "").Split('\n'))
            {
                float lineWidth = line.Length * charWidth;
                width = Math.Max(width, lineWidth);
                lines += size.Width > 0f ? Math.Max(1, (int)Math.Ceiling(lineWidth / size.Width)) : 1;
            }
            return new CCSize(size.Width > 0f ? size.Width : width, size.Height > 0f ? size.Height : lines * lineHeight);
        }
    }

    public class CCTextField : CCLabel
    {
        public CCTextField(string text, string fontName, float fontSize, CCLabelFormat labelFormat)
            : base(text, fontName, fontSize, labelFormat)
        {
        }

        public string PlaceHolderText { get; set; }
    }
}
