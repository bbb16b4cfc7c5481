/*
 * Draws random integers from 0 up to maxNumber minus one, capping how many times one value may
 * repeat in a row.
 */
using UnityEngine;

public class BinaryRandomGenerator : MonoBehaviour {

	int repCount = 1;
	int lastGen = -1;

	public int maxReps = 2;
	public int maxNumber = 2;

	public BinaryRandomGenerator(){

	}

	public void reset(){
		repCount = 1;
		lastGen = -1;
	}

	public int getNumber(){
		int number = 0;
		bool run = false;

		while(!run){
			int x = Random.Range(0,maxNumber);

			if(x == lastGen){
				repCount++;
			}else{
				repCount = 1;
			}

			// With maxReps 2, a third identical draw in a row is rejected and redrawn.
			if(repCount > maxReps){
				continue;
			}

			lastGen = x;
			number = x;
			run = true;
		}

		return number;



	}
}
