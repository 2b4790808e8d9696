internal sealed class TrainingJob
{
    private TensorShuffler primaryShuffler;
    private TensorShuffler secondaryShuffler;
    private float[] weights;

    public TrainingJob(TuningModel model, TrainingMode mode)
    {
        // The mode is set first; the three reads after it all happen in that state.
        model.amid(mode);
        this.primaryShuffler = model.amid();
        this.secondaryShuffler = model.amie();
        this.weights = model.bmuk();
    }

    /// <summary>
    /// Rows the network learns from.
    /// </summary>
    public TensorShuffler GetTrainingRows() => this.primaryShuffler;

    /// <summary>
    /// Rows held back to measure the error.
    /// </summary>
    public TensorShuffler GetValidationRows() => this.secondaryShuffler;

    public float[] GetWeights() => this.weights;

    /// <summary>
    /// Trains a new network on the rows for the given number of passes.
    /// </summary>
    public TrainingSet Train(int epochs = 200)
    {
        TrainingSet set = new TrainingSet();
        set.Train(this.primaryShuffler, this.secondaryShuffler, this.weights, epochs);
        return set;
    }
}
