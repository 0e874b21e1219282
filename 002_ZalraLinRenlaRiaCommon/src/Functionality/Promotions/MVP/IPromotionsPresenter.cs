/*
 * Single presenter entry taking a RequestActivePromotion value.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.Promotions.MVP
{
    public interface IPromotionsPresenter
    {
        void RequestActivePromotionAction(RequestActivePromotion requestActivePromotion);
    }
}
