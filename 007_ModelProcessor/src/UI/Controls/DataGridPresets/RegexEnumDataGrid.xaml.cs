/*
 * A WPF user control that edits a list of RegexEnumTuple rows, plus fixed-size containers of
 * RegexValue. The control edits its ItemsSource list in place. When a list is assigned, when text
 * changes or when the text column loses focus, it appends a blank row cloned from the last row if
 * that row's First has a value. On focus loss it can instead trim surplus blank rows, leaving one
 * at the end. The tuple classes share one pattern: Clone creates an instance that CloneFrom fills
 * with RegexValue.Clone results, Equals compares slots in order, and an indexer and an enumerator
 * expose the slots by position.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using System.Linq.Expressions;

namespace ModelProcessor.UI.Controls.DataGridPresets
{
	public partial class RegexEnumDataGrid: UserControl
	{
		public RegexEnumDataGrid()
		{
			// InitializeComponent builds the XAML-defined content; the row rules below only act
			// once ItemsSource holds a list.
			this.InitializeComponent();
		}

		/// <summary>
		/// Only this property registers a change callback; the other properties below have none and
		/// just store their values.
		/// </summary>
		public static readonly DependencyProperty ItemsSourceProperty =
			DependencyProperty.Register(nameof(ItemsSource), typeof(IList), typeof(RegexEnumDataGrid), new PropertyMetadata(null, OnItemsSourceChangedStatic));

		public static readonly DependencyProperty TooltipTitleFirstProperty =
			DependencyProperty.Register(nameof(TooltipTitleFirst), typeof(string), typeof(RegexEnumDataGrid), new PropertyMetadata(null));

		public static readonly DependencyProperty TooltipTitleSecondProperty =
			DependencyProperty.Register(nameof(TooltipTitleSecond), typeof(string), typeof(RegexEnumDataGrid), new PropertyMetadata(null));

		public static readonly DependencyProperty TooltipDescriptionFirstProperty =
			DependencyProperty.Register(nameof(TooltipDescriptionFirst), typeof(string), typeof(RegexEnumDataGrid), new PropertyMetadata(null));

		public static readonly DependencyProperty TooltipDescriptionSecondProperty =
			DependencyProperty.Register(nameof(TooltipDescriptionSecond), typeof(string), typeof(RegexEnumDataGrid), new PropertyMetadata(null));

		public static readonly DependencyProperty TooltipIconFirstProperty =
			DependencyProperty.Register(nameof(TooltipIconFirst), typeof(UIElement), typeof(RegexEnumDataGrid), new PropertyMetadata(null));

		public static readonly DependencyProperty TooltipIconSecondProperty =
			DependencyProperty.Register(nameof(TooltipIconSecond), typeof(UIElement), typeof(RegexEnumDataGrid), new PropertyMetadata(null));

		public static readonly DependencyProperty WatermarkTextFirstProperty =
			DependencyProperty.Register(nameof(WatermarkTextFirst), typeof(string), typeof(RegexEnumDataGrid), new PropertyMetadata(null));

		/// <summary>
		/// AddEmptyElem gives this value to the Second of every appended blank row; it defaults to
		/// null, so blank rows get a null Second unless it is set.
		/// </summary>
		public static readonly DependencyProperty StartValueSecondProperty =
			DependencyProperty.Register(nameof(StartValueSecond), typeof(Enum), typeof(RegexEnumDataGrid), new PropertyMetadata(null));

		public static readonly DependencyProperty ItemsSourceSecondProperty =
			DependencyProperty.Register(nameof(ItemsSourceSecond), typeof(object), typeof(RegexEnumDataGrid), new PropertyMetadata(null));

		/// <summary>
		/// Dependency property callbacks are static, so this forwards to the instance; the type
		/// test passes for RegexEnumDataGrid, the owner the property is registered on.
		/// </summary>
		private static void OnItemsSourceChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is RegexEnumDataGrid grid)
				grid.OnItemsSourceChanged(e);
		}

		// Called when ItemsSource changes
		private void OnItemsSourceChanged(DependencyPropertyChangedEventArgs e)
		{
			// Acts only on a new non-empty list, because AddEmptyElem needs an existing row to
			// clone; null or an empty list is left alone. This check reads First.ValueNoChange,
			// while the handlers below read First.Value. The cast makes a non-RegexEnumTuple last
			// item throw InvalidCastException. The list is changed in place, so the Add does not
			// fire this callback again.
			if (e.NewValue is IList list && list.Count > 0 && !string.IsNullOrEmpty(((RegexEnumTuple)list[list.Count - 1]).First.ValueNoChange))
			{
				AddEmptyElem(list);
			}
		}

		/// <summary>
		/// Appends a blank row by cloning the current last row, which keeps its concrete
		/// RegexEnumTuple subclass. It then resets the clone's First to a new RegexValue and sets
		/// its Second to StartValueSecond. The list must already hold at least one ICloneable
		/// RegexEnumTuple.
		/// </summary>
		private void AddEmptyElem(IList c)
		{
			// After this Add, index Count - 1 refers to the new clone, so the next two lines edit
			// the clone rather than the row it was copied from.
			c.Add(((ICloneable)c[c.Count - 1])
							.Clone());
			((RegexEnumTuple)c[c.Count - 1]).First = new RegexValue ();
			((RegexEnumTuple)c[c.Count - 1]).Second=	StartValueSecond;
		}

		/// <summary>
		/// Add and RemoveAt act directly on this list, so the bound collection itself grows and
		/// shrinks; a fixed-size or read-only IList throws NotSupportedException on those calls.
		/// </summary>
		public IList ItemsSource
		{
			get => (IList)GetValue(ItemsSourceProperty);
			set => SetValue(ItemsSourceProperty, value);
		}

		public string TooltipTitleFirst
		{
			get => (string)GetValue(TooltipTitleFirstProperty);
			set => SetValue(TooltipTitleFirstProperty, value);
		}

		public string TooltipTitleSecond
		{
			get => (string)GetValue(TooltipTitleSecondProperty);
			set => SetValue(TooltipTitleSecondProperty, value);
		}
		public string TooltipDescriptionFirst
		{
			get => (string)GetValue(TooltipDescriptionFirstProperty);
			set => SetValue(TooltipDescriptionFirstProperty, value);
		}

		public string TooltipDescriptionSecond
		{
			get => (string)GetValue(TooltipDescriptionSecondProperty);
			set => SetValue(TooltipDescriptionSecondProperty, value);
		}

		public UIElement TooltipIconFirst
		{
			get => (UIElement)GetValue(TooltipIconFirstProperty);
			set => SetValue(TooltipIconFirstProperty, value);
		}

		public UIElement TooltipIconSecond
		{
			get => (UIElement)GetValue(TooltipIconSecondProperty);
			set => SetValue(TooltipIconSecondProperty, value);
		}

		public string WatermarkTextFirst
		{
			get => (string)GetValue(WatermarkTextFirstProperty);
			set => SetValue(WatermarkTextFirstProperty, value);
		}

		public Enum StartValueSecond
		{
			get => (Enum)GetValue(StartValueSecondProperty);
			set => SetValue(StartValueSecondProperty, value);
		}

		public object ItemsSourceSecond
		{
			get => (IEnumerable)GetValue(ItemsSourceSecondProperty);
			set => SetValue(ItemsSourceSecondProperty, value);
		}

		/// <summary>
		/// Either adds a blank row when the last row has text, or trims trailing blank rows until
		/// one is left. Example with First.Value of the rows as ["a", "", "", ""]: the last two are
		/// empty, so one is removed, giving ["a", "", ""], then ["a", ""]. Now the row before last
		/// is "a" and the loop stops. With ["", ""] it stops at [""], because Count must stay above
		/// 1.
		/// </summary>
		private void DataGridRegexTextBoxColumn_OnLostFocus(object sender, RoutedEventArgs e)
		{
			if (ItemsSource.Count > 0 && !string.IsNullOrEmpty(((RegexEnumTuple)ItemsSource[ItemsSource.Count - 1]).First.Value))
			{
				AddEmptyElem(ItemsSource);
			}
			else
			{
				// Requiring the row before last to be empty keeps one blank trailing row. The
				// Count > 1 test comes first so that index Count - 2 exists before it is read.
				while (ItemsSource.Count > 1 &&
							 string.IsNullOrEmpty(((RegexEnumTuple)ItemsSource[ItemsSource.Count - 2]).First.Value) &&
							 string.IsNullOrEmpty(((RegexEnumTuple)ItemsSource[ItemsSource.Count - 1]).First.Value))
					ItemsSource.RemoveAt(ItemsSource.Count - 1);
			}
		}

		/// <summary>
		/// Runs on every keystroke. The first character typed into the blank last row adds a new
		/// blank row at once. Later characters are typed into a row that is no longer last, so they
		/// add nothing. Unlike the focus handler, it does not test Count and never trims.
		/// </summary>
		private void DataGridRegexTextBoxColumn_OnTextChanged(object sender, TextChangedEventArgs e)
		{
			if (!string.IsNullOrEmpty(((RegexEnumTuple)ItemsSource[ItemsSource.Count - 1]).First.Value))
				AddEmptyElem(ItemsSource);
		}

	}

	/// <summary>
	/// Four RegexValue slots held in auto-properties, each starting as its own new RegexValue, so
	/// no slot starts null.
	/// </summary>
	[GTXmlType("RegexValueQuadruple")]
	public sealed class RegexValueQuadruple : ModelBase, IDeepCopyable<RegexValueQuadruple>, IEquatable<RegexValueQuadruple>, ICloneable, IEnumerable<RegexValue>
	{
		[field: GTXmlField("First")]
		public RegexValue First { get; set; } = new RegexValue();
		[field: GTXmlField("Second")]
		public RegexValue Second { get; set; } = new RegexValue();

		[field: GTXmlField("Third")]
		public RegexValue Third { get; set; } = new RegexValue();

		[field: GTXmlField("Fourth")]
		public RegexValue Fourth { get; set; } = new RegexValue();

		/// <summary>
		/// The new instance's default slots are replaced by RegexValue.Clone results of this
		/// instance's slots.
		/// </summary>
		public RegexValueQuadruple Clone()
		{
			RegexValueQuadruple instance = new();
			instance.CloneFrom(this);
			return instance;
		}

		/// <summary>
		/// The cast throws InvalidCastException for another type. A null instance passes the cast
		/// and then throws NullReferenceException when .First is read.
		/// </summary>
		public void CloneFrom(object instance)
		{
			First = ((RegexValueQuadruple)instance).First.Clone();
			Second = ((RegexValueQuadruple)instance).Second.Clone();
			Third = ((RegexValueQuadruple)instance).Third.Clone();
			Fourth = ((RegexValueQuadruple)instance).Fourth.Clone();
		}

		/// <summary>
		/// Compares slots with RegexValue.Equals in order from First to Fourth, stopping at the
		/// first mismatch; null other gives false.
		/// </summary>
		public bool Equals(RegexValueQuadruple? other)
		{
			if (ReferenceEquals(other, null)) return false;
			if (ReferenceEquals(this, other)) return true;

			return First.Equals(other.First) &&
						 Second.Equals(other.Second) &&
						 Third.Equals(other.Third) &&
						 Fourth.Equals(other.Fourth);
		}
		/// <summary>
		/// The iterator reads each property only when it reaches it, so a slot replaced during
		/// iteration, before it is yielded, comes out with its new value.
		/// </summary>
		public IEnumerator<RegexValue> GetEnumerator()
		{
			yield return First;
			yield return Second;
			yield return Third;
			yield return Fourth;
		}

		/// <summary>
		/// Requires exactly the same runtime type before delegating to the typed Equals.
		/// </summary>
		public override bool Equals(object? obj)
		{
			if (obj is null) return false;
			if (ReferenceEquals(this, obj)) return true;
			if (obj.GetType() != GetType()) return false;

			return Equals((RegexValueQuadruple)obj);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Indexes 0 to 3 map to First to Fourth. Any other index, negative ones included, throws
		/// IndexOutOfRangeException on both get and set.
		/// </summary>
		public RegexValue this[int index]
		{
			get
			{
				return index switch
				{
					0 => First,
					1 => Second,
					2 => Third,
					3 => Fourth,
					_ => throw new IndexOutOfRangeException($"Got {index} for a 4-element Quadruple")
				};
			}
			set
			{
				switch (index)
				{
					case 0:
						First = value;
						return;
					case 1:
						Second = value;
						return;
					case 2:
						Third = value;
						return;
					case 3:
						Fourth = value;
						return;
					default:
						throw new IndexOutOfRangeException($"Got {index} for a 4-element Quadruple");
				}
			}
		}

		/// <summary>
		/// Each slot is rendered by its own ToString inside parentheses, separated by commas with
		/// no spaces.
		/// </summary>
		public override string ToString()
		{
			return string.Format("({0},{1},{2},{3})", First, Second, Third, Fourth);
		}

	}

	/// <summary>
	/// Row type for the grid: a RegexValue in First and an Enum in Second, whose storage subclasses
	/// supply. Clone is abstract, so each subclass returns its own type, and AddEmptyElem uses that
	/// to produce a row of the same type as the last one.
	/// </summary>
	public abstract class RegexEnumTuple : IDeepCopyable<RegexEnumTuple>, ICloneable, INotifyPropertyChanged
	{

		/// <summary>
		/// Backing field for First; it starts as a new RegexValue, so First is non-null on a new
		/// row.
		/// </summary>
		[GTXmlField("First")]
		private RegexValue _first = new RegexValue ();
		public RegexValue First
		{
			get => _first;
			set
			{
				// object.Equals handles nulls and then calls RegexValue.Equals. An equal value is
				// neither stored nor announced, so the existing instance stays in place.
				if (Equals(value, _first)) return;
				_first = value;
				OnPropertyChanged();
			}
		}

		public abstract Enum Second
		{
			get;
			set;
		}

		public abstract RegexEnumTuple Clone();
		

		/// <inheritdoc/>
		public virtual void CloneFrom(object instance)
		{
			// Copies only First, as a RegexValue.Clone result; Second is abstract here and this
			// base implementation leaves it untouched. The copy goes through the setter, so
			// PropertyChanged fires only when the copy differs from the current First.
			this.First = ((RegexEnumTuple)instance).First.Clone();
		}

		public event PropertyChangedEventHandler? PropertyChanged;

		/// <summary>
		/// CallerMemberName supplies the calling property's name, so a call from the First setter
		/// reports "First".
		/// </summary>
		protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		/// <summary>
		/// Equality looks only at _first, so two rows with equal First values but different Second
		/// values compare equal; null other gives false.
		/// </summary>
		public bool Equals(RegexEnumTuple other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;

			return _first.Equals(other._first);
		}
		
		/// <summary>
		/// Renders both parts with their own ToString inside parentheses, separated by a comma.
		/// </summary>
		public override string ToString()
		{
			return $"({First},{Second})";
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
	}

	/// <summary>
	/// Represents a tuple of two <see cref="RegexValue"/> objects. 
	/// </summary>
	[GTXmlType("RegexValueTuple")]
	public sealed class RegexValueTuple: IDeepCopyable<RegexValueTuple>, ICloneable, IEquatable<RegexValueTuple>, INotifyPropertyChanged, IEnumerable<RegexValue>
	{
		/// <summary>
		/// Both backing fields start as separate new RegexValue instances, so First and Second are
		/// non-null on a new tuple.
		/// </summary>
		[GTXmlField("First")]
		private RegexValue _first = new RegexValue();

		[GTXmlField("Second")]
		private RegexValue _second = new RegexValue();

		public RegexValue First
		{
			get => _first;
			set
			{
				// Same rule as RegexEnumTuple.First: a value equal to the current one is ignored
				// and raises no PropertyChanged.
				if (Equals(value, _first)) return;
				_first = value;
				OnPropertyChanged();
			}
		}
		public RegexValue Second
		{
			get => _second;
			set
			{
				if (Equals(value, _second)) return;
				_second = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// CloneFrom assigns through the setters. A source slot equal to a fresh RegexValue
		/// therefore leaves the new instance's own default in place; otherwise the slot gets the
		/// RegexValue.Clone result.
		/// </summary>
		public RegexValueTuple Clone()
		{
			RegexValueTuple instance = new();
			instance.CloneFrom(this);

			return instance;
		}

		public void CloneFrom(object instance)
		{
			First = ((RegexValueTuple)instance).First.Clone();
			Second = ((RegexValueTuple)instance).Second.Clone();
		}

		public event PropertyChangedEventHandler? PropertyChanged;

		private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Compares the fields First then Second with RegexValue.Equals; a mismatch in First skips
		/// the second comparison.
		/// </summary>
		public bool Equals(RegexValueTuple? other)
		{
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;

			return _first.Equals(other._first) && _second.Equals(other._second);
		}

		public IEnumerator<RegexValue> GetEnumerator()
		{
			yield return First;
			yield return Second;
		}

		public override bool Equals(object? obj)
		{
			if (obj is null) return false;
			if (ReferenceEquals(this, obj)) return true;
			if (obj.GetType() != GetType()) return false;

			return Equals((RegexValueTuple)obj);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Index 0 is First and 1 is Second; any other index throws IndexOutOfRangeException. The
		/// setter goes through the properties, so a changed value raises PropertyChanged.
		/// </summary>
		public RegexValue this[int index]
		{
			get => index switch
			{
				0 => First,
				1 => Second,
				_ => throw new IndexOutOfRangeException($"Got {index} for a 2-element tuple"),
			};
			set
			{
				switch (index)
				{
					case 0:
						First = value;
						return;
					case 1:
						Second = value;
						return;
					default:
						throw new IndexOutOfRangeException($"Got {index} for a 2-element tuple");
				}
			}
		}

		public override string ToString()
		{
			return $"({First},{Second})";
		}
	}

	/// <summary>
	/// Represents a tuple of three <see cref="RegexValue"/> objects.
	/// </summary>
	[GTXmlType("RegexValueTriple")]
	public sealed class RegexValueTriple: ModelBase, IDeepCopyable<RegexValueTriple>, IEquatable<RegexValueTriple>, ICloneable, IEnumerable<RegexValue>
	{

		/// <summary>
		/// Same layout as the quadruple with three slots. The setters are plain auto-properties
		/// with no change notification of their own.
		/// </summary>
		[field: GTXmlField("First")]
		public RegexValue First { get; set; } = new RegexValue();

		[field: GTXmlField("Second")]
		public RegexValue Second { get; set; } = new RegexValue();

		[field: GTXmlField("Third")]
		public RegexValue Third { get; set; } = new RegexValue();

		/// <summary>
		/// Produces a new instance whose slots CloneFrom replaces with RegexValue.Clone results.
		/// </summary>
		public RegexValueTriple Clone()
		{
			RegexValueTriple instance = new();
			instance.CloneFrom(this);
			return instance;
		}

		/// <summary>
		/// The cast throws InvalidCastException for a non-RegexValueTriple argument.
		/// </summary>
		public void CloneFrom(object instance)
		{
			First = ((RegexValueTriple)instance).First.Clone();
			Second = ((RegexValueTriple)instance).Second.Clone();
			Third = ((RegexValueTriple)instance).Third.Clone();
		}

		/// <summary>
		/// Slot-by-slot RegexValue.Equals in order, stopping at the first mismatch; null other
		/// gives false.
		/// </summary>
		public bool Equals(RegexValueTriple? other)
		{
			if (ReferenceEquals(other, null)) return false;
			if (ReferenceEquals(this, other)) return true;

			return First.Equals(other.First) && Second.Equals(other.Second) && Third.Equals(other.Third);
		}

		public IEnumerator<RegexValue> GetEnumerator()
		{
			yield return First;
			yield return Second;
			yield return Third;
		}
		public override bool Equals(object? obj)
		{
			if (obj is null) return false;
			if (ReferenceEquals(this, obj)) return true;
			if (obj.GetType() != GetType()) return false;

			return Equals((RegexValueTriple)obj);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Indexes 0 to 2 map to First to Third; any other index throws IndexOutOfRangeException on
		/// get and set.
		/// </summary>
		public RegexValue this[int index]
		{
			get
			{
				return index switch
				{
					0 => First,
					1 => Second,
					2 => Third,
					_ => throw new IndexOutOfRangeException($"Got {index} for a 3-element Triple"),
				};
			}
			set
			{
				switch (index)
				{
					case 0:
						First = value;
						return;
					case 1:
						Second = value;
						return;
					case 2:
						Third = value;
						return;
					default:
						throw new IndexOutOfRangeException($"Got {index} for a 3-element Triple");
				}
			}
		}

		public override string ToString()
		{
			return $"({First},{Second},{Third})";

		}

	}

	/// <summary>
	/// Represents a tuple of five <see cref="RegexValue"/> objects.
	/// </summary>
	[GTXmlType("RegexValueQuintuple")]
	public sealed class RegexValueQuintuple: ModelBase, IDeepCopyable<RegexValueQuintuple>, IEquatable<RegexValueQuintuple>, ICloneable, IEnumerable<RegexValue>
	{

		/// <summary>
		/// Five RegexValue slots, each starting as its own new RegexValue; like the triple and
		/// quadruple, the setters are plain auto-properties.
		/// </summary>
		[field: GTXmlField("First")]
		public RegexValue First { get; set; } = new RegexValue();
		
		[field: GTXmlField("Second")]
		public RegexValue Second { get; set; } = new RegexValue();
		
		[field: GTXmlField("Third")]
		public RegexValue Third { get; set; } = new RegexValue();
		
		[field: GTXmlField("Fourth")]
		public RegexValue Fourth { get; set; } = new RegexValue();

		[field: GTXmlField("Fifth")]
		public RegexValue Fifth { get; set; } = new RegexValue();

		public RegexValueQuintuple Clone()
		{
			RegexValueQuintuple instance = new();
			instance.CloneFrom(this);
			return instance;
		}

		/// <summary>
		/// Replaces all five slots with RegexValue.Clone results of the source; a source of another
		/// type throws InvalidCastException at the first cast.
		/// </summary>
		public void CloneFrom(object instance)
		{
			First = ((RegexValueQuintuple)instance).First.Clone();
			Second = ((RegexValueQuintuple)instance).Second.Clone();
			Third = ((RegexValueQuintuple)instance).Third.Clone();
			Fourth = ((RegexValueQuintuple)instance).Fourth.Clone();
			Fifth = ((RegexValueQuintuple)instance).Fifth.Clone();
		}

		/// <summary>
		/// Compares the five slots in order with RegexValue.Equals, stopping at the first mismatch.
		/// </summary>
		public bool Equals(RegexValueQuintuple? other)
		{
			if(ReferenceEquals(other, null)) return false;
			if(ReferenceEquals(this, other)) return true;

			return First.Equals(other.First) &&
						 Second.Equals(other.Second) &&
						 Third.Equals(other.Third) &&
						 Fourth.Equals(other.Fourth) &&
						 Fifth.Equals(other.Fifth);
		}

		/// <summary>
		/// Yields First to Fifth in that order, reading each property only when it is reached.
		/// </summary>
		public IEnumerator<RegexValue> GetEnumerator()
		{
			yield return First;
			yield return Second;
			yield return Third;
			yield return Fourth;
			yield return Fifth;
		}

		public override bool Equals(object? obj)
		{
			if (obj is null) return false;
			if (ReferenceEquals(this, obj)) return true;
			if (obj.GetType() != GetType()) return false;

			return Equals((RegexValueQuintuple)obj);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Indexes 0 to 4 map to First to Fifth; any other index throws IndexOutOfRangeException on
		/// get and set.
		/// </summary>
		public RegexValue this[int index]
		{
			get
			{
				return index switch
				{
					0 => First,
					1 => Second,
					2 => Third,
					3 => Fourth,
					4 => Fifth,
					_ => throw new IndexOutOfRangeException($"Got {index} for a 5-element Quintuple")
				};
			}
			set
			{
				switch (index)
				{
					case 0:
						First= value;
						return;
					case 1:
						Second= value; 
						return;
					case 2:
						Third= value; 
						return;
					case 3:
						Fourth= value; 
						return;
					case 4:
						Fifth= value; 
						return;
					default:
						throw new IndexOutOfRangeException($"Got {index} for a 5-element Quintuple");
				}
			}
		}

		/// <summary>
		/// Renders the five slots with their own ToString inside parentheses, separated by commas.
		/// </summary>
		public override string ToString()
		{
			return string.Format("({0},{1},{2},{3},{4})", First, Second, Third, Fourth, Fifth);
		}

	}
}
