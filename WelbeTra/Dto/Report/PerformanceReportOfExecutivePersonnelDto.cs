/*
 * Holds one person's totals for a performance report, grouped by role: product and order delivery,
 * buying, supplying, seen, step transitions, cancels and factor creation. Every figure is a float,
 * counts included, so values above 16,777,216 can no longer be held exactly and are rounded.
 */
namespace WelbeTra.Dto.Report
{
    public class PerformanceReportOfExecutivePersonnelDto
    {
        public string FullName { get; set; }

        public float CountDeliveryManProduct { get; set; }

        public float SumDeliveryManProductPrice { get; set; }

        public float SumDeliveryManProductItem { get; set; }

        public float CountDeliveryManProductItem { get; set; }

        public float CountDeliveryManOrder { get; set; }

        public float SumDeliveryManOrderPrice { get; set; }

        public float SumDeliveryManOrderItem { get; set; }

        public float CountDeliveryManOrderItem { get; set; }

        public float CountBuyManProductItem { get; set; }

        public float SumBuyManProductItem { get; set; }

        public float SumMoneyBuyManProductItem { get; set; }

        public float CountSupplyManProductItem { get; set; }

        public float SumSupllyManProductItem { get; set; }

        public float SumMoneySupllyManProductItem { get; set; }

        public float CountSeenMan { get; set; }

        /// <summary>
        /// The product and order step fields use the same four suffixes, 1To2, 2To3, 3To4 and
        /// 4ToFinal, so each product field has an order counterpart.
        /// </summary>
        public float CountProduct1To2Step { get; set; }
        public float CountProduct2To3Step { get; set; }
        public float CountProduct3To4Step { get; set; }
        public float CountProduct4ToFinalStep { get; set; }

        public float CountOrder1To2Step { get; set; }
        public float CountOrder2To3Step { get; set; }
        public float CountOrder3To4Step { get; set; }
        public float CountOrder4ToFinalStep { get; set; }

        public float CountFactorProductCancel { get; set; }

        /// <summary>
        /// The creation figures split into a count and a price sum of factors, plus a count and a
        /// sum of their items, kept once for products and once for orders.
        /// </summary>
        public float CountFactorProductCreat { get; set; }

        public float SumPriceFactorProductCreat { get; set; }
        public float CountFactorItemProductCreat { get; set; }
        public float SumFactorItemProductCreat { get; set; }


        public float CountFactorOrderCreat { get; set; }

        public float SumPriceFactorOrderCreat { get; set; }
        public float CountFactorItemOrderCreat { get; set; }
        public float SumFactorItemOrderCreat { get; set; }
    }
}
