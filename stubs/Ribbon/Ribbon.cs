// Stand-in for the ribbon library's Ribbon control: the orb menu and the quick-access items in a
// strip on top, then one page per tab with each panel's items, drawn with plain WinForms.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms
{
    public class RibbonOrbDropDown
    {
        public RibbonItemCollection MenuItems { get; } = new RibbonItemCollection();
        public RibbonItemCollection RecentItems { get; } = new RibbonItemCollection();
        public int BorderRoundness { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public Size Size { get; set; }
        public int TabIndex { get; set; }
    }

    public class RibbonQuickAccessToolbar
    {
        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
    }

    public class Ribbon : Control
    {
        readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28, WrapContents = false };
        readonly TabControl pages = new TabControl { Dock = DockStyle.Fill };
        readonly Button orb = new Button { Text = "Menu", AutoSize = true };
        readonly ContextMenuStrip orbMenu = new ContextMenuStrip();

        public Collection<RibbonTab> Tabs { get; } = new Collection<RibbonTab>();
        public RibbonOrbDropDown OrbDropDown { get; } = new RibbonOrbDropDown();
        public RibbonQuickAccessToolbar QuickAcessToolbar { get; } = new RibbonQuickAccessToolbar();
        public Image OrbImage { get; set; }
        /// <summary>
        /// Minimized is stored only; unlike the library, the tabs here never collapse.
        /// </summary>
        public bool Minimized { get; set; }
        public Padding TabsMargin { get; set; }

        public Ribbon()
        {
            Dock = DockStyle.Top;
            Height = 133;
            Controls.Add(pages);
            Controls.Add(strip);
            strip.Controls.Add(orb);
            orb.Click += (s, e) => orbMenu.Show(orb, new Point(0, orb.Height));
            pages.SelectedIndexChanged += (s, e) => { if (pages.SelectedIndex >= 0) Tabs[pages.SelectedIndex].Activate(); };
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // RecentItems are never shown here, though the library's orb drop-down lists them.
            foreach (var item in OrbDropDown.MenuItems)
            {
                if (item is RibbonSeparator) { orbMenu.Items.Add(new ToolStripSeparator()); continue; }
                var menuItem = new ToolStripMenuItem(item.Text, item.SmallImage ?? item.Image) { Enabled = item.Enabled };
                menuItem.Click += (s, a) => item.PerformClick();
                orbMenu.Items.Add(menuItem);
            }
            foreach (var item in QuickAcessToolbar.Items)
                strip.Controls.Add(item.View());
            foreach (var tab in Tabs)
            {
                var page = new TabPage(tab.Text);
                var row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                foreach (var panel in tab.Panels)
                {
                    var box = new GroupBox { Text = panel.Text, Height = 78 };
                    var items = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Location = new Point(3, 16), WrapContents = false };
                    foreach (var item in panel.Items)
                        items.Controls.Add(item.View());
                    box.Controls.Add(items);
                    // As wide as its items or its title need in the ribbon's font, so that a tab's panels all fit.
                    items.SizeChanged += (s, a) => box.Width = Math.Max(items.Width, TextRenderer.MeasureText(panel.Text, box.Font).Width + 10) + 6;
                    row.Controls.Add(box);
                }
                page.Controls.Add(row);
                pages.TabPages.Add(page);
            }
        }
    }
}
