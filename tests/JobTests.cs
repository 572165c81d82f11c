using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests
{
	// Everything the game prints (print, sounds, drawings) during the action.
	static string Printed (Action action){
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try { action (); } finally { Console.SetOut (console); }
		return output.ToString ();
	}

	[Fact]
	public void Job14_test_js_and_test_cs_call_each_other_at_start (){
		Engine.Register (0, () => {
			new GameObject ("test_js").AddComponent<test_js> ();
			new GameObject ("test_cs").AddComponent<test_cs> ();
		});
		string printed = Printed (() => { Engine.Load (0); Engine.Step (1f / 60); });
		Assert.Contains ("CS Calling", printed);
		Assert.Contains ("JS Calling", printed);
	}
}
