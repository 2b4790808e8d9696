using System;
using TorchSharp;

internal sealed class TensorShuffler
{
	private torch.Tensor _features;
	private torch.Tensor _labels;
	private Tuple<torch.Tensor, torch.Tensor> _currentBatch;
	private int _batchSize;
	private int[] _indices;
	private int _position;

	public TensorShuffler(torch.Tensor features, torch.Tensor labels)
	{
		_features = features;
		_labels = labels;
		// One index per row along the first dimension, starting in order: 4 rows give 0, 1, 2, 3.
		_indices = new int[features.shape[0]];
		for (int i = 0; i < _indices.Length; i++)
		{
			_indices[i] = i;
		}
	}
}
