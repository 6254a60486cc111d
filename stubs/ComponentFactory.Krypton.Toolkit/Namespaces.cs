// Stand-in for the Krypton Navigator, Docking and Workspace assemblies: the parts import their
// namespaces without using a type from them.
namespace ComponentFactory.Krypton.Navigator { internal static class NamespaceHolder { } }
namespace ComponentFactory.Krypton.Docking { internal static class NamespaceHolder { } }
namespace ComponentFactory.Krypton.Workspace { internal static class NamespaceHolder { } }
