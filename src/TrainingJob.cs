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
}
