// Stand-in for Unity's build wiring: lets the host, the tests and the game's scripts reach the stand-in's internal host hooks.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Demarrage")]
[assembly: InternalsVisibleTo("Jeu.Tests")]
[assembly: InternalsVisibleTo("Assembly-CSharp")]
