/*
 * Declares a class with no fields, whose parameterless constructor does nothing.
 */
using UnityEngine;

namespace GameSystem{
	public class TutorialManager{
		
		
		public TutorialManager(){
			
		}
	}
	
	
	
	
}
