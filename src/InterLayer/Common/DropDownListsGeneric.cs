/*
 * Plain holder classes that pair an identifier, a value and sometimes a display text, for filling
 * selection lists. Each has a parameterless constructor plus one that sets every property, and the
 * generic forms let the caller pick the types of those members. DropDownIdValText also reports its
 * own property names, so a list control can be bound to its members by name.
 */
namespace InterLayer.Common
{
    public class DropDownLists
    {
        public int ID { get; set; }
        public string Value { get; set; }

        public DropDownLists()
        {
        }

        /// <summary>
        /// Sets both members at once, so callers can build an entry in a single expression.
        /// </summary>
        public DropDownLists(int id, string val)
        {
            ID = id;
            Value = val;	
        }
    }

    /// <summary>
    /// Unlike DropDownLists, carries a separate caption in Text, so the shown label and the typed
    /// Value can differ.
    /// </summary>
    public class DropDownListsGenericValue<T>
    {
        public int Id { get; set; }
        public string Text { get; set; }
        public T Value { get; set; }
        public DropDownListsGenericValue()
        {
        }

        public DropDownListsGenericValue(int id, string text, T val)
        {
            Id = id;
            Value = val;
            Text = text;
        }
    }

  public class DropDownIdValString
  {
    public string ID { get; set; }
    public string Value { get; set; }

    public DropDownIdValString()
    {
    }

    public DropDownIdValString(string id, string val)
    {
      ID = id;
      Value = val;
    }
  }

  public class DropDownIdVal<TId, TVal>
  {
    public TId Id { get; set; }
    public TVal Value { get; set; }

    public DropDownIdVal()
    {
    }

    public DropDownIdVal(TId id, TVal val)
    {
      Id = id;
      Value = val;
    }

    /// <summary>
    /// Overwrites both members, so an existing instance can be reused instead of building a new
    /// one.
    /// </summary>
    public void Init(TId id, TVal val)
    {
      Id = id;
      Value = val;
    }
  }

  public class DropDownTextVal<TVal>
  {
    public string Text { get; set; }
    public TVal Value { get; set; }

    public DropDownTextVal()
    {
    }

    public DropDownTextVal(string text, TVal val)
    {
      Text = text;
      Value = val;
    }

    public void Init(string text, TVal val)
    {
      Text = text;
      Value = val;
    }
  }

  /// <summary>
  /// Keeps the identifier apart from the bound value and the shown text, each with its own type.
  /// </summary>
  public class DropDownIdValText<Tid, Tval, Ttext>
  {
    public Tid Id { get; set; }
    public Tval ValueMember { get; set; }
    public Ttext DisplayMember { get; set; }

    public DropDownIdValText()
    {
    }

    public DropDownIdValText(Tid id, Tval val, Ttext text)
    {
      Id = id;
      ValueMember = val;
      DisplayMember = text;
    }

    public void Init(Tid id, Tval val, Ttext text)
    {
      Id = id;
      ValueMember = val;
      DisplayMember = text;
    }

    /// <summary>
    /// The returned string must match the DisplayMember property name exactly; if that property is
    /// renamed, binding by this name fails.
    /// </summary>
    public static string GetDisplayMember()
    {
      return "DisplayMember";
    }

    /// <summary>
    /// Must stay equal to the ValueMember property name for the same reason.
    /// </summary>
    public static string GetValueMember()
    {
      return "ValueMember";
    }
  }
}
