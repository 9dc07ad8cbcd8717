// Stand-in for the ribbon library's items: each shows as a plain WinForms control and raises
// Click when it is clicked while enabled.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms
{
    public enum RibbonElementSizeMode { None, Overflow, Compact, Medium, Large, DropDown }

    public enum RibbonArrowDirection { Up, Down, Right, Left }

    public class RibbonItem
    {
        public enum RibbonItemTextAlignment { Left, Center, Right }

        string text = "";
        bool enabled = true;
        protected Control view;

        public event EventHandler Click;

        public Image Image { get; set; }
        public Image SmallImage { get; set; }
        public string ToolTip { get; set; }
        public Size MinimumSize { get; set; }
        public Size MaximumSize { get; set; }
        public RibbonElementSizeMode MaxSizeMode { get; set; }
        public RibbonArrowDirection DropDownArrowDirection { get; set; }
        public RibbonItemTextAlignment TextAlignment { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; if (view != null) ShowText(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; if (view != null) view.Enabled = value; }
        }

        // Raises Click as a mouse click on the item does; a disabled item ignores it.
        public void PerformClick()
        {
            if (enabled && Click != null)
                Click(this, EventArgs.Empty);
        }

        protected virtual Control CreateView()
        {
            var b = new Button { AutoSize = true, TextImageRelation = TextImageRelation.ImageAboveText, FlatStyle = FlatStyle.Flat };
            b.FlatAppearance.BorderSize = 0;
            b.Image = MaxSizeMode == RibbonElementSizeMode.Compact ? SmallImage ?? Image : Image;
            b.Click += (s, e) => PerformClick();
            return b;
        }

        // A compact item with an image shows the image alone, as in the quick-access bar.
        protected virtual void ShowText() { view.Text = MaxSizeMode == RibbonElementSizeMode.Compact && (Image ?? SmallImage) != null ? "" : text; }

        internal Control View()
        {
            if (view == null)
            {
                view = CreateView();
                view.Enabled = enabled;
                ShowText();
                if (!string.IsNullOrEmpty(ToolTip))
                    new ToolTip().SetToolTip(view, ToolTip);
            }
            return view;
        }
    }

    public class RibbonButton : RibbonItem { }

    public class RibbonOrbMenuItem : RibbonButton { }

    public class RibbonOrbRecentItem : RibbonButton { }

    public class RibbonOrbOptionButton : RibbonButton { }

    public class RibbonSeparator : RibbonItem
    {
        protected override Control CreateView() { return new Label { Width = 2, Height = 60, BorderStyle = BorderStyle.Fixed3D }; }

        protected override void ShowText() { }
    }

    public class RibbonLabel : RibbonItem
    {
        protected override Control CreateView()
        {
            var l = new Label { AutoSize = true, Padding = new Padding(2, 6, 2, 0) };
            l.Click += (s, e) => PerformClick();
            return l;
        }
    }

    public class RibbonTextBox : RibbonItem
    {
        string textBoxText = "";

        public int TextBoxWidth { get; set; } = 100;
        public bool AllowTextEdit { get; set; } = true;

        public string TextBoxText
        {
            get { return view != null ? ((TextBox)view.Controls[1]).Text : textBoxText; }
            set { textBoxText = value ?? ""; if (view != null) ((TextBox)view.Controls[1]).Text = textBoxText; }
        }

        protected override Control CreateView()
        {
            var p = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            p.Controls.Add(new Label { AutoSize = true, Padding = new Padding(0, 4, 0, 0) });
            p.Controls.Add(new TextBox { Width = TextBoxWidth, ReadOnly = !AllowTextEdit, Text = textBoxText });
            return p;
        }

        protected override void ShowText() { view.Controls[0].Text = Text; }
    }

    public class RibbonItemCollection : Collection<RibbonItem> { }

    public class RibbonPanel
    {
        public string Text { get; set; } = "";
        public bool ButtonMoreEnabled { get; set; }
        public bool ButtonMoreVisible { get; set; }
        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
    }

    public class RibbonTab
    {
        string text = "";

        public event EventHandler ActiveChanged;
        public event EventHandler PressedChanged;
        public event EventHandler TextChanged;

        public Collection<RibbonPanel> Panels { get; } = new Collection<RibbonPanel>();

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; TextChanged?.Invoke(this, EventArgs.Empty); }
        }

        internal void Activate()
        {
            PressedChanged?.Invoke(this, EventArgs.Empty);
            ActiveChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
