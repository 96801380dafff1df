// Stand-in for the Unity engine: the scenes that the host registers, built by index.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Dictionary<int, Action> builders = new Dictionary<int, Action>();
}
