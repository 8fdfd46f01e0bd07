/*
 * String parameter that lists preset strings in its context menu; choosing one makes it the
 * parameter's only persisted value and recomputes the solution. Presets maps the stored value
 * (key) to the menu label (value). SelectedOption records the last choice so the menu can tick it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Melrotix.Carbonscape.Attributes;

namespace Melrotix.Carbonscape.Param
{
    [GhParam("Shearing Layer", "Shearing Layer", "Shearing layer")]
    public class StringPresetParam : Param_String
    {
        /// <summary>
        /// Each string serves as both key and label. A duplicate in the list makes ToDictionary
        /// throw.
        /// </summary>
        public StringPresetParam(List<string> presets)
        {
            Presets = presets.ToDictionary(c => c, c => c);
        }

        public StringPresetParam(Dictionary<string, string> presets)
        {
            Presets = presets;
        }

        public StringPresetParam(string name, string nickname, string description, List<string> presets)
        {
            Name = name;
            NickName = nickname;
            Description = description;
            Presets = presets.ToDictionary(c => c, c => c);
        }

        public StringPresetParam(string name, string nickname, string description, Dictionary<string, string> presets)
        {
            Name = name;
            NickName = nickname;
            Description = description;
            Presets = presets;
        }


        public Dictionary<string, string> Presets { get; set; }

        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
            base.AppendAdditionalMenuItems(menu);
            Menu_AppendSeparator(menu);
            foreach (var kvp in Presets)
            {
                // An item is checked when its key equals SelectedOption. The key is kept in Tag
                // for the click handler.
                var item = Menu_AppendItem(menu, kvp.Value, MenuOptionClicked, true, kvp.Key == SelectedOption);
                item.Tag = kvp.Key;
            }
        }

        private void MenuOptionClicked(object sender, EventArgs e)
        {
            if (sender is not ToolStripMenuItem menuItem)
            {
                return;
            }

            // Tag holds the preset key, so the stored string is the key even when the label shown
            // differs.
            SelectedOption = menuItem.Tag as string;
            // Clearing both volatile and persistent data first makes the new string the only
            // value. ExpireSolution(true) then recomputes downstream.
            this.ClearData();
            PersistentData.Clear();
            PersistentData.Append(new GH_String(SelectedOption));
            this.ExpireSolution(true);
        }

        public string SelectedOption { get; set; }
        /// <summary>
        /// Hidden exposure keeps this parameter off the component toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        public override Guid ComponentGuid => new Guid("{C7B7133C-6FB0-4825-8520-F8030574571B}");
    }
}
