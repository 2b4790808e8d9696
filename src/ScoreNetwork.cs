/*
 * Defines a small fully connected network that maps four input features to one output value. It
 * has two 50-unit linear layers, each followed by a PReLU activation, then a linear layer down to
 * a single value. The constructor builds the layers, stores them through private setters and
 * registers them so TorchSharp tracks their parameters. forward then runs them in a fixed order.
 */
using TorchSharp;
using static TorchSharp.torch;

/// <summary>
/// 社区网络模型.
/// </summary>
internal sealed partial class ScoreNetwork : nn.Module<torch.Tensor, torch.Tensor>
{
    /// <summary>
    /// 第 1 层.
    /// </summary>
    private nn.Module<torch.Tensor, torch.Tensor> layer1;

    /// <summary>
    /// 第 2 层.
    /// </summary>
    private nn.Module<torch.Tensor, torch.Tensor> layer2;

    /// <summary>
    /// 第 3 层.
    /// </summary>
    private nn.Module<torch.Tensor, torch.Tensor> layer3;

    /// <summary>
    /// 第 4 层.
    /// </summary>
    private nn.Module<torch.Tensor, torch.Tensor> layer4;

    /// <summary>
    /// 第 5 层.
    /// </summary>
    private nn.Module<torch.Tensor, torch.Tensor> layer5;

    /// <summary>
    /// 初始化 <see cref="ScoreNetwork"/> 类的新实例.
    /// </summary>
    public ScoreNetwork() : base(StringTable.Decode(2070992566))
    {
        // Input width is fixed at 4. A tensor whose last dimension is not 4 fails in this first
        // layer.
        nn.Module<torch.Tensor, torch.Tensor> inputLayer = nn.Linear(4L, 50L, true);
        // PReLU with one shared learnable slope that starts at 0.25. Negative inputs are scaled,
        // so -2 becomes -0.5, and positive inputs pass unchanged.
        nn.Module<torch.Tensor, torch.Tensor> firstActivation = nn.PReLU(1L, 0.25);
        nn.Module<torch.Tensor, torch.Tensor> hiddenLayer = nn.Linear(50L, 50L, true);
        Layer1(inputLayer);
        Layer2(firstActivation);
        Layer3(hiddenLayer);
        Layer4(nn.PReLU(1L, 0.25));
        Layer5(nn.Linear(50L, 1L, true));
        // Runs after every layer field is assigned, so all five modules and their weights are
        // registered for training, saving and device moves.
        RegisterComponents();
    }

    /// <summary>
    /// 正向传播.
    /// </summary>
    /// <param name="input"> 输入. </param>
    /// <returns> 结果. </returns>
    public override torch.Tensor forward(torch.Tensor input)
    {
        // Shape trace for a batch of N: [N,4] becomes [N,50], PReLU keeps [N,50], the hidden layer
        // and second PReLU keep [N,50], and the last layer gives [N,1]. No activation follows the
        // last layer, so outputs are unbounded.
        torch.Tensor result = Layer1().forward(input);
        result = Layer2().forward(result);
        result = Layer3().forward(result);
        result = Layer4().forward(result);
        result = Layer5().forward(result);
        return result;
    }

    private nn.Module<torch.Tensor, torch.Tensor> Layer1() => layer1;

    private void Layer1(nn.Module<torch.Tensor, torch.Tensor> layer) => layer1 = layer;

    private nn.Module<torch.Tensor, torch.Tensor> Layer2() => layer2;

    private void Layer2(nn.Module<torch.Tensor, torch.Tensor> layer) => layer2 = layer;

    private nn.Module<torch.Tensor, torch.Tensor> Layer3() => layer3;

    private void Layer3(nn.Module<torch.Tensor, torch.Tensor> layer) => layer3 = layer;

    private nn.Module<torch.Tensor, torch.Tensor> Layer4() => layer4;

    private void Layer4(nn.Module<torch.Tensor, torch.Tensor> layer) => layer4 = layer;

    private nn.Module<torch.Tensor, torch.Tensor> Layer5() => layer5;

    private void Layer5(nn.Module<torch.Tensor, torch.Tensor> layer) => layer5 = layer;
}
