using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using App.Charting;

internal sealed class SourceHolder {
	private readonly PolicyHandler _policyHandler;

	public SourceHolder(PolicyHandler policyHandler) {
		_policyHandler = policyHandler;
	}
}
