/*
 * Exposes one element of a PropertyParameterCollection as a System.ComponentModel property, so it
 * can be shown by descriptor-based tools. Each descriptor holds only the collection and an index,
 * and every member reads _collection[_index] again on each call, so it reflects the current item.
 * The component arguments are ignored throughout.
 */
using System;
using System.Linq;
using System.ComponentModel;

using Manager.Database;
using Manager.Database.StructureDefinition;

namespace Manager.Database.StructureDefinition {
  //集合属性参数描述器
  public class PropertyParameterCollectionDescriptor : PropertyDescriptor {
    /// <summary>
    /// Returned by IsReadOnly; it starts false.
    /// </summary>
    private bool _readOnly = false;


    private PropertyParameterCollection _collection;  //所属的集合
    private int _index = -1;                          //集合中的索引

    /// <summary>
    /// The base name is "#" plus the index, the same as Name returns, so index 3 gives "#3".
    /// </summary>
    public PropertyParameterCollectionDescriptor(PropertyParameterCollection coll, int idx) : base("#"+idx, null) {
      _collection = coll;
      _index = idx;

    }

    //返回PropertyParameter所属的集合
    public PropertyParameterCollection Collection {
      get { return _collection; }
    }

    //返回PropertyParameter在集合中的索引
    public int Index {
      get { return _index; }
    }


    //获取一个包含有关该MemberDescriptor的特性的集合
    public override AttributeCollection Attributes {
      get { return new AttributeCollection(null); }
    }

    //指示此属性是否能在当前实例中重置
    public override bool CanResetValue(object component) {
      return false;
    }

    //获取属性引用的组件的类型
    public override Type ComponentType {
      get { return _collection.GetType(); }
    }

    //获取用于显示属性名的文本
    public override string DisplayName {
      get {
        PropertyParameter p = _collection[_index];
        // An empty slot has no name to show, so this fails instead of returning null.
        if (p == null) throw new InvalidOperationException();
        return p.Name;
      }
    }

    //文本，它描述该成员
    public override string Description {
      get {
        PropertyParameter p = _collection[_index];
        if (p == null) throw new InvalidOperationException();
        return p.Description;
      }
    }


    //返回组件的属性的当前值
    //返回属注意：返回的值不一定等于属性定义中的默认值
    public override object GetValue(object component) {
      // Any failure, such as a missing item, is logged and turns into null rather than reaching
      // the caller.
      try {
        PropertyParameter p2 = _collection[_index]; //当前属性参数
        return p2.Value;
      } catch (Exception ex) {
        Logger.Error("PropertyParameterCollectionDescriptor.GetValue", ex);
        return null;
      }
    }

    //获取一个值，该值指示绑定属性是否为只读的
    public override bool IsReadOnly {
      get { return _readOnly; }
    }

    //获取成员的名称
    public override string Name {
      get { return "#" + _index; }
    }

    //获取组件属性的类型
    public override Type PropertyType {
      // Gives the runtime type of the parameter object itself, not of its Value.
      get { return _collection[_index].GetType(); }
    }

    //将组件上的属性值重置为默认值
    public override void ResetValue(object component) {

    }

    //确定属性的值是否需要被实例序列化器序列化
    public override bool ShouldSerializeValue(object component) {
      return true;
    }

    //设置组件的属性值
    public override void SetValue(object component, object value) {
      // Writes straight to the parameter's Value, with no type conversion or read-only check here.
      _collection[_index].Value = value;
    }

    //获取属性所属的类的名称
    public override string Category {
      get {
        string s = _collection[_index].Category;
        // A null category becomes an empty string.
        if (s == null) s = "";
        return s;
      }
    }


    public override string ToString() {
      // A null Value shows as an empty string.
      if (_collection[_index].Value != null) return _collection[_index].Value.ToString();
      return "";
    }


    public PropertyParameter GetPropertyParameter() {
      return _collection[_index];
    }

  }
}
