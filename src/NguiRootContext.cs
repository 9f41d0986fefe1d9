/*
 * Top-level data context whose Context is assigned from code through SetContext.
 */
using UnityEngine;
using EZData;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Root Context")]
public class NguiRootContext : NguiDataContext {
	public void SetContext(Context context)
	{
		_context = context;
	}
}
