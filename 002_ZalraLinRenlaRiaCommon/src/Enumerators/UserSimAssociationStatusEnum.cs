/*
 * SIM association steps valued 1 to 3; zero matches no step.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum UserSimAssociationStatusEnum
    {
        SelectedNumber = 1,
        SimVerification,
        Completed
    }
}
