/*
 * Lists the four sides where a description can be placed.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators
{
public enum DescriptionPositionEnum
{
Top, Left, Right, Bottom
}
}
