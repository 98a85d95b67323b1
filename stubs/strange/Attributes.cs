// Stand-in for the strange ioc framework's injection attributes (global namespace, as the callers use them).
using System;
using strange.extensions.injector.api;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
public class InjectAttribute : Attribute
{
	public InjectAttribute() { }
	public InjectAttribute(object n) { name = n; }
	public object name { get; set; }
}

[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
public class PostConstruct : Attribute
{
	public PostConstruct() { }
	public PostConstruct(int p) { priority = p; }
	public int priority { get; set; }
}

[AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false, Inherited = true)]
public class Construct : Attribute { }

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
public class Implements : Attribute
{
	public Implements(Type t) : this(t, InjectionBindingScope.SINGLE_CONTEXT) { }
	public Implements(Type t, InjectionBindingScope scope) { DefaultInterface = t; Scope = scope; }
	public Type DefaultInterface { get; set; }
	public InjectionBindingScope Scope { get; set; }
}
