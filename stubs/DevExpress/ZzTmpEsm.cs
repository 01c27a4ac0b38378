namespace DevExpress.Utils { public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused } }
