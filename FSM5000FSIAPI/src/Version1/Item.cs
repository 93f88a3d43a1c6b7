/*
 * Serializable record of a panel item whose SIID, function type and label are fixed by the
 * constructor, plus a local validity flag that only Invalidate changes, and only to invalid.
 */
using System;

namespace FSM5000FSIAPI.Version1
{
	[Serializable]
	public class Item
	{
		private SIID siid;
		private FunctionType functionaltype;
		private string label;
		/// <summary>
		/// NonSerialized, so a deserialized copy gets false here and reports Validated as true.
		/// </summary>
		[NonSerialized]
		private bool invalid;
		public SIID SIID
		{
			get { return siid; }
		}
		public FunctionType FunctionalType
		{
			get { return functionaltype; }
		}
		public string Label
		{
			get { return label; }
		}
		public bool Validated
		{
			get { return !this.invalid; }
		}
		public Item(SIID siid, FunctionType functionaltype, string label)
		{
			this.siid = siid;
			this.functionaltype = functionaltype;
			this.label = label;
			this.invalid = false;
		}

		public void Invalidate()
		{
			this.invalid = true;
		}
	}
}
