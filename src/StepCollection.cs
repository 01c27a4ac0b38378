using System;
using System.Collections.Generic;
using Manager.Main.Communication;

#region -   Definitions  -

[Serializable]
public class StepCollection : List<IStep>
{
    public event StateChangedEventHandler StateChanged;

    #region -   Adders  -

    public new void Add(IStep step)
    {
        base.Add(step);

        // Subscribe at state change event of step that was added
        this[-1].StateChanged += StepCollection_StateChanged;       // [-1] means the item on last position
    }
    public void Add(DoWorkDelegate doWork, string description, StepControlType controlType)
    {
        Add(new Step(doWork, description, controlType));
    }
    public void Add(DoWorkDelegate doWork, StepActionType stepActionType, StepControlType controlType)
    {
        Add(new Step(doWork, null, stepActionType, controlType));
    }
    public void Add(DoWorkDelegate doWork, StepActionType stepActionType)
    {
        Add(new Step(doWork, null, stepActionType, StepControlType.None));
    }
    public void Add(DoWorkDelegate doWork, string description, StepActionType stepActionType, StepControlType controlType)
    {
        Add(new Step(doWork, description, stepActionType, controlType));
    }
    #endregion

    #region -   Indexer -   returns the element at the end of the array*
    /// <summary>
    /// Returns or sets IStep element at specified position. Accepts also negative indexes. [-1] means the item on last position
    /// </summary>
    /// <param name="index">>0 to get normal collection index, -1 to get last element, -2 to get last but one element and so on</param>
    public new IStep this[int index]
    {
        get
        {
            return (index >= 0) ? base[index] : base[Count + index];
        }
        set
        {
            if (index >= 0)
                base[index] = value;
            else
                base[Count + index] = value;
        }
    }
    #endregion

    #region -   Event blocks    -
    private void StepCollection_StateChanged(object sender, StateChangedEventArgs args)
    {
        if (StateChanged != null)
            StateChanged(this, args);
    }
    #endregion
}
#endregion
