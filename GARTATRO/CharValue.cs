/*
 * Holds one char as a VM value with kind 2. ConvertFrom picks a conversion by the source's Kind,
 * writes the result into this object and returns it. Clone gives a separate object with the same
 * char and value type.
 */
using System;

internal sealed class CharValue : VmValue
{
    private char value;

    public CharValue()
    {
    }

    public char GetValue()
    {
        return value;
    }

    public void SetValue(char newValue)
    {
        value = newValue;
    }

    /// <summary>
    /// Inside the setter, value is the incoming object, not the field, so Convert.ToChar converts
    /// whatever was assigned.
    /// </summary>
    public override object BoxedValue
    {
        get
        {
            return GetValue();
        }
        set
        {
            SetValue(Convert.ToChar(value));
        }
    }

    public override int Kind
    {
        get
        {
            return 2;
        }
    }

    public override VmValue ConvertFrom(VmValue other)
    {
        // The value type is copied before the switch, so an unmatched kind throws after this
        // object has already taken the other's value type.
        SetValueType(other.GetValueType());
        switch (other.Kind)
        {
            case 6:
                // Convert.ToChar needs a string of exactly one character: "A" gives 'A'.
                SetValue(Convert.ToChar(((StringValue)other).GetValue()));
                break;
            case 7:
                SetValue((char)((SByteValue)other).GetValue());
                break;
            case 10:
                SetValue((char)(int)((IntPtrValue)other).GetValue());
                break;
            case 0:
                SetValue((char)(uint)((UIntPtrValue)other).GetValue());
                break;
            case 11:
                SetValue((char)((Int16Value)other).GetValue());
                break;
            case 12:
                SetValue((char)Convert.ToInt32(((BooleanValue)other).GetValue()));
                break;
            case 13:
                SetValue((char)((UInt16Value)other).GetValue());
                break;
            case 17:
                SetValue(Convert.ToChar(((ObjectValue)other).GetValue()));
                break;
            case 19:
                // In an unchecked context the cast keeps the low 16 bits: 65601 minus 65536 gives
                // 65, which is 'A'.
                SetValue((char)((Int32Value)other).GetValue());
                break;
            case 20:
                SetValue((char)((UInt32Value)other).GetValue());
                break;
            case 21:
                SetValue((char)((Int64Value)other).GetValue());
                break;
            case 3:
                SetValue((char)((ByteValue)other).GetValue());
                break;
            case 24:
                SetValue((char)((UInt64Value)other).GetValue());
                break;
            case 2:
                SetValue(((CharValue)other).GetValue());
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }

    public override VmValue Clone()
    {
        CharValue copy = new CharValue();
        copy.SetValue(value);
        copy.SetValueType(GetValueType());
        return copy;
    }
}
