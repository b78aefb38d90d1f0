// The start: builds the scene, then reads one command a line (see README.md) and after each prints
// what the last frame showed.
using System;
using UnityEngine;

Host host = new Host();
host.Frame();
Console.Write(host.Describe());
string line;
while(!Application.isQuitting && (line = Console.ReadLine()) != null){
	if(host.Do(line)){
		Console.Write(host.Describe());
	} else {
		Console.WriteLine("can't read: " + line);
	}
}
