using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Общие сведения об этой сборке предоставляются следующим набором атрибутов.
// Изменение значений этих атрибутов позволяет изменить общие сведения,
// связанные со сборкой.

[assembly: AssemblyTitle("CommonResources")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("CommonResources")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Данный параметр ComVisible со значением false делает типы в этой сборке невидимыми
// для COM-компонентов.  Если требуется обратиться к типу в этой сборке через
// COM, задайте для атрибута ComVisible значение true для этого типа.
[assembly: ComVisible(false)]
