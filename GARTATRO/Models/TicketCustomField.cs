namespace GARTATRO.Models
{
    /// <summary>
    /// A custom field value as it stands on one ticket, with the colours of the chosen value.
    /// </summary>
    public class TicketCustomField
    {
        public int FieldId { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public string Value { get; set; }
        public string Color { get; set; }
        public string Color2 { get; set; }

        public TicketCustomField Clone()
        {
            return new TicketCustomField() { FieldId = FieldId, Name = Name, Type = Type, Value = Value, Color = Color, Color2 = Color2 };
        }
    }
}
