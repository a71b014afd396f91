/*
 * Declares a formatter contract whose Format takes an optional nullable length, plus a mutable
 * start/end integer pair.
 */
using System;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Web;
using System.Xml.Serialization;

internal interface ITextFormatter
{
    string Format(string text, int? length);
    string Format(string text);
}

internal struct Span
{
    public int Start;
    public int End;
}
