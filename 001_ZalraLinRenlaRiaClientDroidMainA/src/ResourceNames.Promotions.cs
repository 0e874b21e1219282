namespace ZalraLin.RenlaRia.Client.Droid
{
    // Names the code gives to resources whose files aapt wants in lower case.
    public partial class Resource
    {
        public static partial class Layout
        {
            /// <summary>
            /// PascalCase aliases for the lower-case generated layout ids, so code can use these
            /// names.
            /// </summary>
            public const int PromotionAddOnsDeactivationListRow = promotionaddonsdeactivationlistrow;
            public const int PromotionAddOnsDeactivationListRowData = promotionaddonsdeactivationlistrowdata;
        }
    }
}
