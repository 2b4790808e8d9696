using System;
using System.Collections.Generic;
using System.Linq;
using TorchSharp;
using static TorchSharp.torch;

/// <summary>
/// A network trained on the rows of a <see cref="TrainingJob"/>: the training step (Adam over a
/// weighted mean squared error), the error on the held-back rows, and the state that is stored in
/// the tune and loaded back into a <see cref="ScoreNetwork"/>.
/// </summary>
internal sealed class TrainingSet
{
    private readonly ScoreNetwork network;

    private float error = float.PositiveInfinity;

    public TrainingSet()
    {
        this.network = new ScoreNetwork();
    }

    /// <summary>
    /// Runs the training passes and keeps the error of the held-back rows after the last one.
    /// </summary>
    public void Train(TensorShuffler rows, TensorShuffler validation, float[] weights, int epochs)
    {
        torch.random.manual_seed(1L);
        Random random = new Random(1);
        Tensor weight = weights != null && weights.Length == rows.Count
            ? torch.tensor(weights).reshape(-1, 1)
            : torch.ones(rows.Count, 1);
        using (optim.Optimizer optimizer = optim.Adam(this.network.parameters(), 0.01))
        {
            this.network.train();
            for (int epoch = 0; epoch < epochs; epoch++)
            {
                rows.Reset(64, random);
                while (rows.MoveNext())
                {
                    using (torch.NewDisposeScope())
                    {
                        optimizer.zero_grad();
                        Tensor output = this.network.forward(rows.Current.Item1);
                        Tensor batchWeight = weight.index_select(0, rows.CurrentRows);
                        Tensor loss = (batchWeight * (output - rows.Current.Item2).pow(2)).sum() / batchWeight.sum().clamp_min(1e-6);
                        loss.backward();
                        optimizer.step();
                    }
                }
            }
            this.network.eval();
        }
        this.error = Evaluate(validation != null && validation.Count > 0 ? validation : rows);
    }

    /// <summary>
    /// The error on the given rows: the root mean square difference, in percent of the mean label.
    /// </summary>
    public float Evaluate(TensorShuffler rows)
    {
        using (torch.no_grad())
        using (torch.NewDisposeScope())
        {
            Tuple<Tensor, Tensor> all = rows.All();
            Tensor output = this.network.forward(all.Item1);
            float rms = (output - all.Item2).pow(2).mean().sqrt().ToSingle();
            float mean = all.Item2.abs().mean().ToSingle();
            return mean > 0f ? rms / mean * 100f : rms * 100f;
        }
    }

    /// <summary>
    /// Percent error of the trained network on the held-back rows.
    /// </summary>
    public float GetError()
    {
        return this.error;
    }

    /// <summary>
    /// Every parameter of the network, in registration order, as one flat array.
    /// </summary>
    public double[] GetState()
    {
        List<double> values = new List<double>();
        foreach (TorchSharp.Modules.Parameter parameter in this.network.parameters())
        {
            values.AddRange(parameter.detach().cpu().data<float>().Select(v => (double)v));
        }
        return values.ToArray();
    }

    /// <summary>
    /// Copies a state made by <see cref="GetState"/> into the parameters of a network.
    /// </summary>
    public static void LoadState(ScoreNetwork network, object state)
    {
        double[] values = (double[])state;
        int offset = 0;
        using (torch.no_grad())
        {
            foreach (TorchSharp.Modules.Parameter parameter in network.parameters())
            {
                int count = (int)parameter.numel();
                float[] part = new float[count];
                for (int i = 0; i < count; i++)
                {
                    part[i] = (float)values[offset + i];
                }
                parameter.copy_(torch.tensor(part).reshape(parameter.shape));
                offset += count;
            }
        }
        network.eval();
    }
}
