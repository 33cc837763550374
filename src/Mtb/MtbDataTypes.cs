/*
 * Column data kinds; the implicit values are 0 through 3, so member order matters.
 */
namespace Mtb
{
    using System;
    using System.Runtime.InteropServices;

    [TypeIdentifier("0bc1fb77-06fc-418d-8005-d1942b1fa493", "Mtb.MtbDataTypes")]
    public enum MtbDataTypes
    {
        Text,
        Numeric,
        DateTime,
        DataUnassigned
    }
}
