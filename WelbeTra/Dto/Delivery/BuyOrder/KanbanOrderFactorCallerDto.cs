/*
 * Holds one request for kanban order factors: an optional factor id, optional send-type and
 * step-type values, and the caller's AuthorizeCall.
 */
using WelbeTra.Dto.Common;
using WelbeTra.Enum;

namespace WelbeTra.Dto.Delivery.BuyOrder
{
    public class KanbanOrderFactorCallerDto
    {
        public int? FactorId { get; set; }
        public OrderProductFactorSendType? OrderProductFactorSendType { get; set; }
        public OrderProductFactorStepType? OrderProductFactorStepType { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
