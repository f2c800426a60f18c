using System.Reflection;
using Autofac;

namespace SRInputDeviceLib
{
	/// <summary>The SDK's container: each class marked with Autofac.Register, one instance under its service type and key.</summary>
	public static class DependencyInjection
	{
		private static IContainer m_container;

		public static IContainer Container
		{
			get
			{
				// Built once, on the first read, from the marked classes of this assembly only.
				if (m_container == null)
				{
					ContainerBuilder builder = new ContainerBuilder();
					foreach (System.Type type in typeof(DependencyInjection).Assembly.GetTypes())
					{
						RegisterAttribute register = type.GetCustomAttribute<RegisterAttribute>();
						if (register != null)
							builder.RegisterType(type).Keyed(register.Key, register.Service).SingleInstance();
					}
					m_container = builder.Build();
				}
				return m_container;
			}
		}
	}
}
