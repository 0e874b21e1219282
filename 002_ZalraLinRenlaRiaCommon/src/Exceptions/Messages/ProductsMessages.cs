namespace ZalraLin.RenlaRia.Common.Exceptions.Messages
{
    // Messages about the user's products (promotions and their packages).
    public static class ProductsMessages
    {
        public const string ProductRejectAdditionBecauseNotPresent = "Nessuna promozione attiva può essere rinnovata ora";
    }
}
