/*
 * Holds a request for kanban factors: an optional factor id, optional send-type and step-type
 * values, and the caller's AuthorizeCall. Each nullable field may be left unset.
 */
using WelbeTra.Dto.Common;
using WelbeTra.Enum;

namespace WelbeTra.Dto.Delivery.BuyProducts
{
    public class KanbanFactorCallerDto
    {
        public int? FactorId { get; set; }
        public ProductFactorSendType? ProductFactorSendType { get; set; }
        public ProductFactorStepType? ProductFactorStepType { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
