/*
 * Lists custom field kinds, each with a display Description. Values are implicit, so Textbox is 0
 * and MultiSelect is 12. Reordering members changes every stored number.
 */
namespace GARTATRO.Enums {
    using System;
    using System.ComponentModel;

    public enum CustomFieldType
    {
        [Description("Textbox")]
        Textbox,
        [Description("Textarea")]
        Textarea,
        [Description("Date")]
        Date,        
        [Description("Checkbox")]
        Checkbox,
        [Description("Combobox")]
        Combobox,
        [Description("Radiobuttons")]
        Radiobuttons,
        [Description("Hyperlink")]
        Hyperlink,
        [Description("Currency")]
        Currency,
        [Description("Numeric")]
        Numeric,
        [Description("Time")]
        Time,
        /// <summary>
        /// ColorCombobox and MultiSelect are the only members whose Description adds a space to the
        /// member name.
        /// </summary>
        [Description("Color Combobox")]
        ColorCombobox,
        [Description("DateTime")]
        DateTime,
        [Description("Multi Select")]
        MultiSelect,
    }
}
