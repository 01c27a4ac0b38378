using System;
using DevExpress.XtraEditors;
using Manager.Database;

namespace Manager.ExtendedControls
{
    /// <summary>
    /// Drop-down of the values a structure parameter can take. OldParameter keeps the parameter's
    /// id, value and editor type from when the editor was made, for the undo of a change.
    /// </summary>
    public class ComboBoxEditEx : ComboBoxEdit, IPropertyParameterControl
    {
        public ComboBoxEditEx(PropertyParameter parameter)
        {
            Parameter = parameter;
            Width = 200;
            Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            foreach (var attribute in parameter.Attributes)
            {
                Properties.Items.Add(attribute);
            }
            OldParameter = new Tuple<int, object, Type>(parameter.ParameterDefinition.Id, parameter.Value, typeof(ComboBoxEditEx));
        }

        public PropertyParameter Parameter { get; set; }

        public Tuple<int, object, Type> OldParameter { get; private set; }
    }

    /// <summary>
    /// Free-text editor of a structure parameter, with the value it had when the editor was made.
    /// </summary>
    public class TextEditEx : TextEdit, IPropertyParameterControl
    {
        public TextEditEx(PropertyParameter parameter)
        {
            Parameter = parameter;
            Width = 200;
            EditValue = parameter.Value != null ? parameter.Value.ToString() : null;
            OldParameter = new Tuple<int, object, Type>(parameter.ParameterDefinition.Id, parameter.Value, typeof(TextEditEx));
        }

        public PropertyParameter Parameter { get; set; }

        public Tuple<int, object, Type> OldParameter { get; private set; }
    }
}
