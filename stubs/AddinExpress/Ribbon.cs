// Stand-in for Add-in Express (AddinExpress.MSO): the ribbon controls that PeldaVex builds. Each
// control adds itself to the container it is constructed with. A host raises the controls' events
// through the Raise methods, as Office's ribbon callbacks do.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace AddinExpress.MSO
{
    [Flags]
    public enum ADXRibbons
    {
        msrWordDocument = 1,
        msrExcelWorkbook = 2
    }

    public enum ADXRibbonXControlSize
    {
        Regular,
        Large
    }

    public interface IRibbonControl
    {
        string Id { get; }
    }

    public class ADXRibbonPropertyChangingEventArgs : EventArgs
    {
    }

    public class ADXRibbonItemPropertyChangingEventArgs : EventArgs
    {
    }

    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXRibbonOnActionSelected_EventHandler(object sender, IRibbonControl control, string selectedId, int selectedIndex);
    public delegate void ADXRibbonCreateMenu_EventHandler(object sender, ADXRibbonCreateMenuEventArgs e);
    public delegate void ADXRibbonPropertyChanging_EventHandler(object sender, ADXRibbonPropertyChangingEventArgs e);
    public delegate void ADXRibbonItemPropertyChanging_EventHandler(object sender, ADXRibbonItemPropertyChangingEventArgs e);

    public class ADXRibbonControl : Component, IRibbonControl
    {
        public ADXRibbonControl(IContainer container)
        {
            container.Add(this);
        }

        public string Id { get; set; }
        public string Caption { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public bool Visible { get; set; } = true;
        public object Glyph { get; set; }
        public Color ImageTransparentColor { get; set; }
        public string ScreenTip { get; set; }
        public ADXRibbonXControlSize Size { get; set; }
        public List<ADXRibbonControl> Controls { get; } = new List<ADXRibbonControl>();
    }

    public class ADXRibbonTab : ADXRibbonControl
    {
        public ADXRibbonTab(IContainer container) : base(container) { }
    }

    public class ADXRibbonGroup : ADXRibbonControl
    {
        public ADXRibbonGroup(IContainer container) : base(container) { }
    }

    public class ADXRibbonSeparator : ADXRibbonControl
    {
        public ADXRibbonSeparator(IContainer container) : base(container) { }
    }

    public class ADXRibbonLabel : ADXRibbonControl
    {
        public ADXRibbonLabel(IContainer container) : base(container) { }
    }

    public class ADXRibbonSplitButton : ADXRibbonControl
    {
        public ADXRibbonSplitButton(IContainer container) : base(container) { }
    }

    public class ADXRibbonButton : ADXRibbonControl
    {
        public ADXRibbonButton(IContainer container) : base(container) { }

        public event ADXRibbonOnAction_EventHandler OnClick;
        /// <summary>
        /// Never raised in this stub; Add-in Express raises it when Office asks for a property of
        /// the control, so handlers on it do not run here.
        /// </summary>
        public event ADXRibbonPropertyChanging_EventHandler PropertyChanging;

        public void RaiseOnClick(bool pressed)
        {
            OnClick?.Invoke(this, this, pressed);
        }
    }

    public class ADXRibbonItem : Component
    {
        public string Id { get; set; }
        public string Caption { get; set; }
    }

    public class ADXRibbonDropDown : ADXRibbonControl
    {
        public ADXRibbonDropDown(IContainer container) : base(container) { }

        public List<ADXRibbonItem> Items { get; } = new List<ADXRibbonItem>();
        public int SelectedItemIndex { get; set; }
        public string SizeString { get; set; }

        public event ADXRibbonOnActionSelected_EventHandler OnAction;
        /// <summary>
        /// Never raised in this stub, unlike Add-in Express, which raises it as Office asks for an
        /// item's properties.
        /// </summary>
        public event ADXRibbonItemPropertyChanging_EventHandler ItemPropertyChanging;

        /// <summary>The user picks an item: it becomes the selected one, then OnAction runs.</summary>
        public void RaiseOnAction(int selectedIndex)
        {
            SelectedItemIndex = selectedIndex;
            OnAction?.Invoke(this, this, Items[selectedIndex].Id, selectedIndex);
        }
    }

    public class ADXRibbonMenu : ADXRibbonControl
    {
        public ADXRibbonMenu(IContainer container) : base(container) { }

        public event ADXRibbonCreateMenu_EventHandler OnCreate;

        /// <summary>The menu opens: OnCreate may rebuild its controls.</summary>
        public void RaiseOnCreate()
        {
            OnCreate?.Invoke(this, new ADXRibbonCreateMenuEventArgs(this));
        }
    }

    public class ADXRibbonCreateMenuEventArgs : EventArgs
    {
        private readonly ADXRibbonMenu _menu;

        public ADXRibbonCreateMenuEventArgs(ADXRibbonMenu menu)
        {
            _menu = menu;
        }

        public void Clear()
        {
            _menu.Controls.Clear();
        }

        public bool Contains(string id)
        {
            return _menu.Controls.Any(control => control.Id == id);
        }

        public void AddControl(ADXRibbonControl control)
        {
            _menu.Controls.Add(control);
        }
    }
}
