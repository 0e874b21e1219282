/*
 * Payment methods: Paypal (0) and CreditCard (1).
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum PaymentMethodEnum
    {
        Paypal,
        CreditCard
    }
}
