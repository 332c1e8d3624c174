/*
 * Holds a numbered date range, flags whether the given current date falls inside it (both ends
 * inclusive), and sorts ranges so that those containing that date come first, then by ascending
 * index.
 */
using System;


public class FestivalDate:IComparable
{
	public  int index;
	public  int start_date;
	public  int end_date;
	public  bool is_festival;
	public FestivalDate(int index,int start_date,int end_date,int current_date)
	{
		this.index = index;
		this.start_date = start_date;
		this.end_date = end_date;
		if(current_date<=end_date && current_date>=start_date)
		{
			is_festival=true;
		}
		else
		{
			is_festival=false;
		}	
	}
	
	public int CompareTo(object obj)
	{
		FestivalDate other = obj as FestivalDate;
		if(is_festival && !other.is_festival)
		{
			return -1;
		}
		else if(!is_festival && other.is_festival)
		{
			return 1;

		}
		else if(index<other.index)
		{
			return -1;
		}
		else
		{
			// Ranges with the same flag and the same index compare as equal.
			return index == other.index ? 0 : 1;
		}

	}
	
	

}
