using System;

internal sealed class OperationResult : AdapterBase
{
    private readonly NumberWrapper code;

    private readonly ResultStatus status;

    private readonly ResultDetail detail;

    private readonly DataSource2 data;

    /// <summary>
    /// Initializes a new instance of the <see cref="OperationResult" /> class.
    /// </summary>
    /// <param name="resultCode"> 代码. </param>
    /// <param name="resultStatus"> 状态. </param>
    /// <param name="resultDetail"> 详情. </param>
    /// <param name="source"> 数据. </param>
    /// <exception cref="ArgumentNullException">
    /// Value cannot be null.
    /// </exception>
    public OperationResult(NumberWrapper resultCode, ResultStatus resultStatus, ResultDetail resultDetail, DataSource2 source)
    {
        // Code and status are required; detail and data may be null.
        NumberWrapper codeValue = resultCode ?? throw new ArgumentNullException(StringTable.Decode(2071174482));
        ResultStatus statusValue = resultStatus ?? throw new ArgumentNullException(StringTable.Decode(2071174473));
        code = codeValue;
        status = statusValue;
        detail = resultDetail;
        data = source;
    }

    public ResultStatus Status
    {
        get
        {
            OperationResult result = this;
            ResultStatus value = result.status;
            return value;
        }
    }
}
