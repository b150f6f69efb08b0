/*
 * Holds three texts as one row of data. Each setter ignores an unchanged value and otherwise
 * raises PropertyChanged under its own property name. Copies go through CloneFrom, and equality
 * compares the three texts.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.UI.Controls.DataGridPresets
{
	/// <summary>
	/// Three plain texts, one row of a <see cref="TripleStringDataGrid"/>; the user input dialog's
	/// option buttons keep their entries in it.
	/// </summary>
	[GTXmlType("StringTriple")]
	public sealed class StringTriple : IDeepCopyable<StringTriple>, ICloneable, IEquatable<StringTriple>, INotifyPropertyChanged
	{
		/// <summary>
		/// The stored fields start empty, so a new triple holds three empty texts rather than null.
		/// </summary>
		[GTXmlField("First")]
		private string _first = "";

		[GTXmlField("Second")]
		private string _second = "";

		[GTXmlField("Third")]
		private string _third = "";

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

		public string Third
		{
			get => _third;
			set
			{
				if (value == _third) return;
				_third = value;
				OnPropertyChanged();
			}
		}

		public StringTriple Clone()
		{
			// Clone fills a fresh instance through CloneFrom, so the copy is made through the same
			// setters.
			StringTriple instance = new();
			instance.CloneFrom(this);
			return instance;
		}

		/// <summary>
		/// The argument must be a StringTriple: any other type throws InvalidCastException, and
		/// null throws when its First is read.
		/// </summary>
		public void CloneFrom(object instance)
		{
			First = ((StringTriple)instance).First;
			Second = ((StringTriple)instance).Second;
			Third = ((StringTriple)instance).Third;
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

		public bool Equals(StringTriple? other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			// Compared with string ==, which is ordinal and case-sensitive: ("a","b","c") equals
			// another ("a","b","c") but not ("A","b","c").
			return _first == other._first && _second == other._second && _third == other._third;
		}

		public override bool Equals(object? obj)
		{
			return ReferenceEquals(this, obj) || obj is StringTriple other && Equals(other);
		}

		public override string ToString()
		{
			// For First "a", Second "b" and Third "c" this gives "(a,b,c)".
			return $"({First},{Second},{Third})";
		}
	}
}
