// Stand-in for the CocosSharp engine (nothing is drawn): menus and menu items. Taps reach items through the view.
using System;

namespace CocosSharp
{
    public class CCMenu : CCNode
    {
        enum Alignment
        {
            None,
            Vertical,
            Horizontal
        }

        Alignment alignment;
        float padding;

        // As in CocosSharp, a menu starts at the centre of the board; its items are placed around that point.
        public CCMenu(params CCMenuItem[] items)
        {
            Position = new CCPoint(CCScene.DefaultDesignSize.Width / 2f, CCScene.DefaultDesignSize.Height / 2f);
            if (items == null)
                return;
            foreach (var item in items)
                if (item != null)
                    AddChild(item);
        }

        public bool Enabled { get; set; } = true;

        // Children are laid out in a column centred on the menu's origin; the menu keeps this layout for later children.
        public void AlignItemsVertically(float padding)
        {
            alignment = Alignment.Vertical;
            this.padding = padding;
            Realign();
        }

        // Children are laid out in a row centred on the menu's origin; the menu keeps this layout for later children.
        public void AlignItemsHorizontally(float padding)
        {
            alignment = Alignment.Horizontal;
            this.padding = padding;
            Realign();
        }

        internal override void ChildAdded(CCNode child) => Realign();

        void Realign()
        {
            var items = ChildList;
            if (alignment == Alignment.None || items.Count == 0)
                return;
            bool vertical = alignment == Alignment.Vertical;
            float total = padding * (items.Count - 1);
            foreach (var item in items)
                total += vertical ? item.ScaledContentSize.Height : item.ScaledContentSize.Width;
            float next = vertical ? total / 2f : -total / 2f;
            foreach (var item in items)
            {
                var size = item.ScaledContentSize;
                if (vertical)
                {
                    item.Position = new CCPoint(0f, next - size.Height / 2f);
                    next -= size.Height + padding;
                }
                else
                {
                    item.Position = new CCPoint(next + size.Width / 2f, 0f);
                    next += size.Width + padding;
                }
            }
        }

        // The extent of the children.
        internal override CCSize GetContentSize()
        {
            var items = ChildList;
            if (items.Count == 0)
                return new CCSize(0f, 0f);
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (var item in items)
            {
                var box = item.BoundingBox;
                minX = Math.Min(minX, box.MinX);
                minY = Math.Min(minY, box.MinY);
                maxX = Math.Max(maxX, box.MaxX);
                maxY = Math.Max(maxY, box.MaxY);
            }
            return new CCSize(maxX - minX, maxY - minY);
        }
    }

    public class CCMenuItem : CCNode
    {
        readonly Action<object> callback;

        public CCMenuItem() : this(null)
        {
        }

        internal CCMenuItem(Action<object> callback)
        {
            this.callback = callback;
            AnchorPoint = AnchorMiddle;
        }

        public bool Enabled { get; set; } = true;

        public bool Selected { get; set; }

        // Calls the item's callback with the item itself.
        public void Activate()
        {
            if (Enabled)
                callback?.Invoke(this);
        }
    }

    // The images are kept, not made children: one sprite may serve several roles or items.
    public class CCMenuItemImage : CCMenuItem
    {
        readonly CCSprite normalImage;

        public CCMenuItemImage(CCSprite normalSprite, CCSprite selectedSprite, CCSprite disabledSprite, Action<object> target)
            : base(target)
        {
            normalImage = normalSprite ?? selectedSprite ?? disabledSprite;
        }

        public CCMenuItemImage(CCSprite normalSprite, CCSprite selectedSprite, Action<object> target)
            : this(normalSprite, selectedSprite, null, target)
        {
        }

        internal override CCSize GetContentSize() => normalImage == null ? new CCSize(0f, 0f) : normalImage.ScaledContentSize;
    }

    public class CCMenuItemLabel : CCMenuItem
    {
        readonly CCLabel label;

        public CCMenuItemLabel(CCLabel label, Action<object> target) : base(target)
        {
            this.label = label;
            if (label != null && label.Parent == null)
            {
                label.AnchorPoint = CCPoint.Zero;
                label.Position = CCPoint.Zero;
                AddChild(label);
            }
        }

        internal override CCSize GetContentSize() => label == null ? new CCSize(0f, 0f) : label.ScaledContentSize;
    }
}
