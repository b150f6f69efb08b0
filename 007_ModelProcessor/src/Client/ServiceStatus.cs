/*
 * Outcome codes of a service run; MPXProxy treats every value except OK and NO_MODEL_IS_AVAILABLE
 * as a failure.
 */
namespace ModelProcessor.Client
{
    public enum ServiceStatus
    {
        OK = 0,
        GRPC_EXCEPTION = 1,
        CANCELLATION_EXCEPTION = 2,
        GENERAL_EXCEPTION = 3,
        AGGREGATE_EXCEPTION = 4,
        FAILED_TO_CONNECT_TO_PARAMETRIC = 5,
        SERVICE_IS_NOT_AVAILABLE = 6,
        NO_MODEL_IS_AVAILABLE = 7,
    }
}
