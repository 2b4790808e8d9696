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

	public int Count => _indices.Length;

	public Tuple<torch.Tensor, torch.Tensor> Current => _currentBatch;

	/// <summary>
	/// The row numbers of the current batch, to pick matching per-row weights.
	/// </summary>
	public torch.Tensor CurrentRows { get; private set; }

	/// <summary>
	/// Puts the rows in a new random order and starts over with batches of the given size.
	/// </summary>
	public void Reset(int batchSize, Random random)
	{
		_batchSize = Math.Max(1, batchSize);
		_position = 0;
		for (int i = _indices.Length - 1; i > 0; i--)
		{
			int j = random.Next(i + 1);
			(_indices[i], _indices[j]) = (_indices[j], _indices[i]);
		}
	}

	/// <summary>
	/// Takes the next batch of rows, features and labels alike; false once every row was given out.
	/// </summary>
	public bool MoveNext()
	{
		if (_position >= _indices.Length)
		{
			return false;
		}
		int count = Math.Min(_batchSize, _indices.Length - _position);
		long[] rows = new long[count];
		for (int i = 0; i < count; i++)
		{
			rows[i] = _indices[_position + i];
		}
		_position += count;
		torch.Tensor index = torch.tensor(rows, torch.int64);
		CurrentRows = index;
		_currentBatch = Tuple.Create(_features.index_select(0, index), _labels.index_select(0, index));
		return true;
	}

	/// <summary>
	/// All rows at once, in their first order.
	/// </summary>
	public Tuple<torch.Tensor, torch.Tensor> All()
	{
		return Tuple.Create(_features, _labels);
	}
}
