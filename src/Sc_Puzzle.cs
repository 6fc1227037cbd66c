/*
 * Builds a shuffled 4×4 sliding-puzzle layout by a random walk of the bottom-right tile (value
 * 15). Because every step is a legal slide from the solved order, the result stays solvable. Start
 * calls AlgorithmPuzzle with 200 steps and does not use the returned list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sc_Puzzle : MonoBehaviour
{
    
    void Start()
    {
        AlgorithmPuzzle(200);
    }

    /// <summary>
    /// Starts from 0–15 in row order with the moving cell at (3,3). Each of count steps picks a
    /// direction and swaps that cell with its neighbour. Moves off the grid are skipped, so fewer
    /// than count swaps may happen. Returns the 16 values row by row.
    /// </summary>
    List<int> AlgorithmPuzzle(int count)
    {
        int r;
        int temp;
        int x = 3;
        int y = 3;
        List<int> l = new List<int>();
        int[,] arrayPuzzle = new int[4, 4];
        int num = 0;
        for (int i = 0; i < 4; i++)
            for (int j = 0; j < 4; j++)
            {
                arrayPuzzle[i, j] = num;
                num++;
            }

        for(int i = 0; i < count; i++)
        {
            // With int arguments, Random.Range excludes the upper bound, so r is 1 to 4.
            r = Random.Range(1, 5);   // 1 >> up     2 >> down    3 >> Left    4 >> right
            if(r == 1)
            {
                // x is the row, so from (0,2) r = 1 leaves the grid unchanged.
                if (x != 0)
                {
                    temp = arrayPuzzle[x, y];
                    arrayPuzzle[x, y] = arrayPuzzle[x - 1, y];
                    arrayPuzzle[x - 1, y] = temp;
                    x--;
                }
            }
            else if (r == 2)    
            {
                if (x != 3)
                {
                    temp = arrayPuzzle[x, y];
                    arrayPuzzle[x, y] = arrayPuzzle[x + 1, y];
                    arrayPuzzle[x + 1, y] = temp;
                    x++;
                }
            }
            else if (r == 3)
            {
                if (y != 0)
                {
                    temp = arrayPuzzle[x, y];
                    arrayPuzzle[x, y] = arrayPuzzle[x , y - 1];
                    arrayPuzzle[x , y - 1] = temp;
                    y--;
                }
            }
            else if (r == 4)
            {
                if(y != 3)
                {
                    temp = arrayPuzzle[x, y];
                    arrayPuzzle[x, y] = arrayPuzzle[x, y + 1];
                    arrayPuzzle[x, y + 1] = temp;
                    y++;
                }
            }
        }
        
        for (int i = 0; i < 4; i++)
            for (int j = 0; j < 4; j++)
            {
                l.Add(arrayPuzzle[i, j]);
                
            }

        return l;
    }

}
