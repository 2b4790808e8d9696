using System.Runtime.InteropServices;
using TorchSharp;
using Xunit;

public class TrainingTests
{
    /// <summary>
    /// Why training can't run here, or null: NuGet serves TorchSharp's CPU runtime
    /// (libtorch-cpu-linux-x64) for x64 only, and that runtime needs libstdc++ of GCC 13 or later.
    /// </summary>
    private static readonly string NoRuntime = FindMissingRuntime();

    private static string FindMissingRuntime()
    {
        if (RuntimeInformation.ProcessArchitecture != Architecture.X64)
        {
            return "TorchSharp's CPU runtime (libtorch-cpu-linux-x64) is served for x64 only";
        }
        try
        {
            torch.InitializeDeviceType(DeviceType.CPU);
            // The machine's cores are shared; one thread trains this small net fastest.
            torch.set_num_threads(1);
            return null;
        }
        catch (Exception e)
        {
            return "libtorch's native runtime does not load on this machine (it needs libstdc++ with GLIBCXX_3.4.32): " + (e.InnerException ?? e).Message.Split('\n')[0];
        }
    }

    /// <summary>
    /// A small synthetic log as the VE rows are built from it: (speed, 0, 0, load) against an
    /// airflow that grows with both.
    /// </summary>
    private static (TensorShuffler rows, TensorShuffler held) SyntheticRows()
    {
        var x = new List<float>();
        var y = new List<float>();
        for (int speed = 1; speed <= 12; speed++)
        {
            for (int load = 1; load <= 10; load++)
            {
                float s = speed / 12f, l = load / 10f;
                x.AddRange(new[] { s, 0f, 0f, l });
                y.Add(0.2f + 0.5f * s * l + 0.3f * l);
            }
        }
        int n = y.Count;
        var all = new TensorShuffler(torch.tensor(x.ToArray()).reshape(n, 4), torch.tensor(y.ToArray()).reshape(n, 1));
        var held = new TensorShuffler(torch.tensor(x.Take(40).ToArray()).reshape(10, 4), torch.tensor(y.Take(10).ToArray()).reshape(10, 1));
        return (all, held);
    }

    [TrainingFact]
    public void TrainingOnALogLowersTheErrorAndTheStateReadsBackIntoANetwork()
    {
        var (rows, held) = SyntheticRows();
        var first = new TrainingSet();
        first.Train(rows, held, null, 1);
        var trained = new TrainingSet();
        trained.Train(rows, held, null, 150);
        Assert.True(trained.GetError() < first.GetError() / 2, $"{trained.GetError()} vs {first.GetError()}");
        Assert.True(trained.GetError() < 8f, $"error {trained.GetError()}");

        // A table is read from a fresh network that got the stored state.
        var network = new ScoreNetwork();
        TrainingSet.LoadState(network, trained.GetState());
        float value = network.forward(torch.from_array(new float[] { 1f, 0f, 0f, 1f })).ReadCpuSingle(0L);
        Assert.InRange(value, 0.9f, 1.1f);
    }

    private sealed class TrainingFactAttribute : FactAttribute
    {
        public TrainingFactAttribute()
        {
            if (NoRuntime != null)
            {
                Skip = NoRuntime;
            }
        }
    }
}
