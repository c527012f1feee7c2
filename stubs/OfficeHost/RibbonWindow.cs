// Part of the Office stand-in: the window of Word or Excel, with one row for each ribbon tab of its
// add-ins. Clicks raise the ribbon controls' events, as Office does, and the row is drawn again.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;

namespace OfficeHost
{
    public class RibbonWindow : Form
    {
        private readonly ADXRibbons _ribbon;
        private readonly List<AddinLoader> _addins;
        private readonly FlowLayoutPanel _rows = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };

        public RibbonWindow(string title, ADXRibbons ribbon, List<AddinLoader> addins)
        {
            Text = title;
            Size = new Size(1200, 260);
            _ribbon = ribbon;
            _addins = addins;
            Controls.Add(_rows);
            Shown += (sender, e) => Raise(() => _addins.ForEach(addin => addin.StartupComplete()));
            Redraw();
        }

        private void Raise(Action ribbonEvent)
        {
            ribbonEvent();
            Redraw();
        }

        private void Redraw()
        {
            _rows.Controls.Clear();
            foreach (ADXRibbonTab tab in _addins.SelectMany(addin => addin.Tabs))
            {
                if ((tab.Ribbons & _ribbon) != 0)
                {
                    var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
                    row.Controls.Add(new Label { Text = tab.Caption + ":", AutoSize = true });
                    AddControls(row, tab.Controls);
                    _rows.Controls.Add(row);
                }
            }
        }

        private void AddControls(FlowLayoutPanel row, List<ADXRibbonControl> controls)
        {
            foreach (ADXRibbonControl control in controls.Where(c => c.Visible && (c.Ribbons & _ribbon) != 0))
            {
                switch (control)
                {
                    case ADXRibbonGroup group:
                        AddControls(row, group.Controls);
                        break;
                    case ADXRibbonButton button:
                        var push = new Button { Text = button.Caption, Image = button.Glyph as Image, TextImageRelation = TextImageRelation.ImageAboveText, AutoSize = true };
                        push.Click += (sender, e) => Raise(() => button.RaiseOnClick(false));
                        row.Controls.Add(push);
                        break;
                    case ADXRibbonDropDown dropDown:
                        var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 140 };
                        combo.Items.AddRange(dropDown.Items.Select(item => (object)item.Caption).ToArray());
                        combo.SelectedIndex = dropDown.SelectedItemIndex < combo.Items.Count ? dropDown.SelectedItemIndex : -1;
                        combo.SelectionChangeCommitted += (sender, e) => Raise(() => dropDown.RaiseOnAction(combo.SelectedIndex));
                        row.Controls.Add(combo);
                        break;
                    case ADXRibbonLabel label:
                        row.Controls.Add(new Label { Text = label.Caption, AutoSize = true });
                        break;
                    case ADXRibbonSplitButton split:
                        // The whole button opens the menus; in Office only the arrow of a split
                        // button does, and its main part runs its own button.
                        var open = new Button { Text = split.Caption + " \u25BE", AutoSize = true };
                        open.Click += (sender, e) => ShowMenus(open, split.Controls.OfType<ADXRibbonMenu>().ToList());
                        row.Controls.Add(open);
                        break;
                }
            }
        }

        /// <summary>Each menu's OnCreate runs as it opens; it then shows the buttons that OnCreate left in it.</summary>
        private void ShowMenus(Control owner, List<ADXRibbonMenu> menus)
        {
            Point below = owner.PointToScreen(new Point(0, owner.Height));
            Raise(() => menus.ForEach(menu => menu.RaiseOnCreate()));
            var strip = new ContextMenuStrip();
            foreach (ADXRibbonButton button in menus.SelectMany(menu => menu.Controls.OfType<ADXRibbonButton>()).Where(b => b.Visible))
            {
                strip.Items.Add(button.Caption, button.Glyph as Image, (sender, e) => Raise(() => button.RaiseOnClick(false)));
            }
            strip.Show(below);
        }
    }
}
