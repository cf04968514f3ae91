using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using LorveNor.UI.Input;
using Xunit;

namespace UIInput.Tests
{
    public class FlagsEditorTests
    {
        /// <summary>
        /// The property grid's side of the edit: the context of the edited property and a drop-down
        /// service whose user unticks Move and ticks Wheel.
        /// </summary>
        private class EditSite : ITypeDescriptorContext, IServiceProvider, IWindowsFormsEditorService
        {
            public object Instance { get; set; }
            public PropertyDescriptor PropertyDescriptor { get; set; }
            public string[] Shown;
            public IContainer Container { get { return null; } }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }
            public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
            public void CloseDropDown() { }
            public DialogResult ShowDialog(Form dialog) { return DialogResult.None; }

            public void DropDownControl(Control control)
            {
                var list = (CheckedListBox)control;
                Shown = new string[list.Items.Count];
                for (int i = 0; i < Shown.Length; i++)
                    Shown[i] = list.Items[i] + (list.GetItemChecked(i) ? "+" : "");
                list.SetItemChecked(list.Items.IndexOf(FindItem(list, "Move")), false);
                list.SetItemChecked(list.Items.IndexOf(FindItem(list, "Wheel")), true);
            }

            private static object FindItem(CheckedListBox list, string caption)
            {
                foreach (object item in list.Items)
                    if (item.ToString() == caption) return item;
                return null;
            }
        }

        [Fact]
        public void FlagsEditorShowsTheFlagsOfTheValueAndReturnsTheTickedOnes()
        {
            var hook = new MtMouseAppHook { EnabledEventTypes = MtMouseEventTypes.Down | MtMouseEventTypes.Move };
            var site = new EditSite { Instance = hook, PropertyDescriptor = TypeDescriptor.GetProperties(hook)["EnabledEventTypes"] };

            object edited = new MtFlagsUIEditor().EditValue(site, site, hook.EnabledEventTypes);

            Assert.Equal(new[] { "Down+", "Move+", "Up", "Click", "DoubleClick", "Wheel" }, site.Shown);
            Assert.Equal(MtMouseEventTypes.Down | MtMouseEventTypes.Wheel, edited);
        }
    }
}
