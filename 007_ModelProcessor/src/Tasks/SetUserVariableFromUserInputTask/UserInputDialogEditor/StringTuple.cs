/*
 * Holds a pair of texts as one row of data. Each setter ignores an unchanged value and otherwise
 * raises PropertyChanged under its property name, and copies and equality both go by the two
 * texts.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.UI.Controls.DataGridPresets
{
	/// <summary>
	/// A pair of plain texts, one row of a <see cref="DualStringDataGrid"/>; the user input dialog's
	/// drop-down lists keep their entries (shown text, value) in it.
	/// </summary>
	[GTXmlType("StringTuple")]
	public sealed class StringTuple : IDeepCopyable<StringTuple>, ICloneable, IEquatable<StringTuple>, INotifyPropertyChanged
	{
		/// <summary>
		/// Both fields start as empty texts, so a new pair holds no null until a setter stores one.
		/// </summary>
		[GTXmlField("First")]
		private string _first = "";

		[GTXmlField("Second")]
		private string _second = "";

		public string First
		{
			get => _first;
			set
			{
				if (value == _first) return;
				_first = value;
				OnPropertyChanged();
			}
		}

		public string Second
		{
			get => _second;
			set
			{
				if (value == _second) return;
				_second = value;
				OnPropertyChanged();
			}
		}

		public StringTuple Clone()
		{
			// The new instance has no PropertyChanged subscribers yet, so the setters that
			// CloneFrom calls notify nobody.
			StringTuple instance = new();
			instance.CloneFrom(this);
			return instance;
		}

		/// <summary>
		/// The argument must be a StringTuple; another type throws InvalidCastException.
		/// </summary>
		public void CloneFrom(object instance)
		{
			First = ((StringTuple)instance).First;
			Second = ((StringTuple)instance).Second;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		public event PropertyChangedEventHandler? PropertyChanged;

		private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public bool Equals(StringTuple? other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			return _first == other._first && _second == other._second;
		}

		public override bool Equals(object? obj)
		{
			return ReferenceEquals(this, obj) || obj is StringTuple other && Equals(other);
		}

		public override string ToString()
		{
			// First "x" and Second "1" give "(x,1)".
			return $"({First},{Second})";
		}
	}
}
