/// <summary>
/// The outcome of a tool command sent to the ECU (calibration, DTC read, trigger scope, on-ECU log
/// file operations): its result code and the response bytes, null when the ECU sent none.
/// </summary>
public sealed class CalibrationResult
{
    private readonly ResultCode result;

    private readonly byte[] response;

    public CalibrationResult(ResultCode result, byte[] response)
    {
        this.result = result;
        this.response = response;
    }

    public ResultCode OperationResult()
    {
        return result;
    }

    public byte[] OperationResponse()
    {
        return response;
    }

    public ResultCode GetCode()
    {
        return result;
    }

    public byte[] GetPayload()
    {
        return response;
    }
}
