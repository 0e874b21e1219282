/*
 * Lists the five theme variants, with Default as zero.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators
{
public enum RenlaRiaThemeEnum
{
Default,
Light,
Dark,
Transparent,
DarkTYP
}
}
