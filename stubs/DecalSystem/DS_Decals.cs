// Stand-in for DS_Decals, the Edelweiss Decal System's decals component (see DecalSystem.cs).
using Edelweiss.DecalSystem;

public class DS_Decals : Decals
{
}
