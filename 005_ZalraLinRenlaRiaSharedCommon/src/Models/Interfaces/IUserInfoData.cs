/*
 * Label-value pair contract with two read-write string properties.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Models.Interfaces
{
    public interface IUserInfoData
    {
        string Label { get; set; }
        string Value { get; set; }
    }
}
