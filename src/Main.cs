/*
 * Calls Scenes.Register, then hands console input and output to Host.Run.
 */
using System;
using UnityEngine;

Scenes.Register();
Host.Run(Console.In, Console.Out);
