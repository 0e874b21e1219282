/*
 * Two enums: flow type Chat or Other, and steps Step1 to Step3.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.PrivacyAndConditions
{
    public enum PrivacyAndConditionTypeEnum
    {
        Chat,
        Other,
    }

    public enum PrivacyAndConditionsStepEnum
    {
        Step1,
        Step2,
        Step3
    }
}
