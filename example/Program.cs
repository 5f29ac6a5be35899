// The start: loads the Map scene as the engine would and reads commands, one a line, until
// quit or the end of input. The optional first argument is the folder for persistentDataPath.
using System;
using System.IO;
using UnityEngine;

Application.persistentDataPath = args.Length > 0 ? args[0]
    : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "diver");
Directory.CreateDirectory(Application.persistentDataPath);
MapScene.Load();

string line;
while ((line = Console.ReadLine()) != null)
    if (!Host.Execute(line)) return;
Application.Quit();
