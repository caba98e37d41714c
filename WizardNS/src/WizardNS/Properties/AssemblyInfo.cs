using System.Runtime.CompilerServices;

// The shared test project (assembly Tests) adds model documents through WizardStep04.AddFiles,
// without the file dialog.
[assembly: InternalsVisibleTo("Tests")]
