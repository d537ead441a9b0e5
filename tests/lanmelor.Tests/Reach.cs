using System;
using System.Reflection;
using System.Windows.Forms;

/// <summary>Reaches the forms' private members the way their own event wiring does.</summary>
static class Reach
{
	const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
	
	public static object Call(object o, string name, params object[] args)
	{
		return o.GetType().GetMethod(name, All).Invoke(o, args);
	}
	
	public static T Get<T>(object o, string name)
	{
		return (T)o.GetType().GetField(name, All).GetValue(o);
	}
	
	/// <summary>Raises Click on a control as a mouse click does.</summary>
	public static void Click(Control c)
	{
		typeof(Control).GetMethod("OnClick", All).Invoke(c, new object[]{EventArgs.Empty});
	}
	
	public static void Pump(int ms)
	{
		DateTime end = DateTime.Now.AddMilliseconds(ms);
		while(DateTime.Now < end) {
			Application.DoEvents();
			System.Threading.Thread.Sleep(10);
		}
	}
}
