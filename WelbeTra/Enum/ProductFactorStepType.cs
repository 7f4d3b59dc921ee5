/*
 * Same members, numbers and labels as OrderProductFactorStepType, but a separate type, so
 * converting between them needs an explicit cast.
 */
using System.ComponentModel;

namespace WelbeTra.Enum
{
    public enum ProductFactorStepType
    {
        [Description(@"مرحله 1")]
        Step1 = 0,

        [Description(@"مرحله 2")]
        Step2 = 1,

        [Description( @"مرحله 3")]
        Step3 = 2,

        [Description(@"مرحله 4")]
        Step4 = 3,

        [Description(@"تسویه نشده")]
        UnPayed = 4,

        [Description(@"لغو شده")]
        Cancel = 5,

        [Description(@"نهایی")]
        Done = 6
    }
}
