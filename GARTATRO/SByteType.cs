/*
 * Holds one sbyte value as a DataType. Other values come in through the Value setter, which
 * unboxes many numeric types, or through ConvertFrom, which picks a branch by the source's TypeId
 * and copies its name as well. Clone copies both the value and the name.
 */
namespace GARTATRO
{
	internal sealed class SByteType : DataType
	{
		private sbyte value;
		public SByteType()
		{
		}
		public sbyte GetValue()
		{
			return this.value;
		}
		public void SetValue(sbyte value)
		{
			this.value = value;
		}
		public override object Value
		{
			get
			{
				return GetValue();
			}
			set
			{
				// A boxed value must be unboxed to its exact type before it can be narrowed.
				// Casting a boxed int straight to sbyte throws. In an unchecked context, an int of
				// 200 becomes -56.
				if (value is byte)
				{
					SetValue((sbyte)(byte)value);
					return;
				}
				if (value is short)
				{
					SetValue((sbyte)(short)value);
					return;
				}
				if (value is int)
				{
					SetValue((sbyte)(int)value);
					return;
				}
				if (value is long)
				{
					SetValue((sbyte)(long)value);
					return;
				}
				if (value is ushort)
				{
					SetValue((sbyte)(ushort)value);
					return;
				}
				if (value is uint)
				{
					SetValue((sbyte)(uint)value);
					return;
				}
				if (value is ulong)
				{
					SetValue((sbyte)(ulong)value);
					return;
				}
				if (value is float)
				{
					SetValue((sbyte)(float)value);
					return;
				}
				if (value is double)
				{
					SetValue((sbyte)(double)value);
					return;
				}
				// Any other type, such as a string or decimal, goes through Convert.ToSByte, which
				// throws OverflowException for a value outside -128 to 127.
				SetValue(System.Convert.ToSByte(value));
			}
		}
		public override DataType Clone()
		{
			SByteType sByteType = new SByteType();
			sByteType.SetValue(this.value);
			sByteType.SetName(this.GetName());
			return sByteType;
		}
		public override int TypeId
		{
			get
			{
				return 24;
			}
		}
		/// <summary>
		/// The name is copied before the switch, so an unknown TypeId throws
		/// ArgumentOutOfRangeException after the name has already changed. Each case casts the
		/// source to the class handled by its id, and id 24 is this same type.
		/// </summary>
		public override DataType ConvertFrom(DataType type)
		{
			this.SetName(type.GetName());
			switch (type.TypeId)
			{
			case 6:
				this.SetValue(System.Convert.ToSByte(((DateType)type).GetValue()));
				break;
			case 24:
				this.SetValue(((SByteType)type).GetValue());
				break;
			case 17:
				this.SetValue(System.Convert.ToSByte((object)((GuidType)type).GetValue()));
				break;
			case 19:
				this.SetValue((sbyte)((UInt16Type)type).GetValue());
				break;
			case 13:
				this.SetValue((sbyte)((DoubleType)type).GetValue());
				break;
			case 21:
				this.SetValue((sbyte)((UInt64Type)type).GetValue());
				break;
			case 11:
				this.SetValue((sbyte)((Int32Type)type).GetValue());
				break;
			case 20:
				this.SetValue((sbyte)((UInt32Type)type).GetValue());
				break;
			case 7:
				this.SetValue((sbyte)((Int16Type)type).GetValue());
				break;
			case 3:
				this.SetValue((sbyte)((ByteType)type).GetValue());
				break;
			case 12:
				this.SetValue(System.Convert.ToSByte(((BooleanType)type).GetValue()));
				break;
			case 10:
				// The pointer is first reduced to an Int32, which throws on a 64-bit value larger
				// than an int, and then narrowed to sbyte.
				this.SetValue((sbyte)((IntPtrType)type).GetValue().ToInt32());
				break;
			case 22:
				this.SetValue((sbyte)((SingleType)type).GetValue());
				break;
			case 14:
				this.SetValue((sbyte)((Int64Type)type).GetValue());
				break;
			default:
				throw new System.ArgumentOutOfRangeException();
			}
			return this;
		}
	}
}
