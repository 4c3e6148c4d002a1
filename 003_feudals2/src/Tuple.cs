/*
 * Defines mutable generic tuple classes holding one to five items, each with a constructor that
 * sets every item and settable Item properties. None overrides Equals, so two tuples with equal
 * items still compare unequal unless they are the same instance.
 */
using System;

public class Tuple<T1>
{
	public Tuple(T1 a1)
	{
		Item1 = a1;
	}

	public T1 Item1 {get; set;}
}

public class Tuple<T1, T2>
{
	public Tuple (T1 a, T2 b)
	{
		Item1 = a;
		Item2 = b;

	}
	public T1 Item1 {get; set;}
	public T2 Item2 {get; set;}

}

public class Tuple<T1, T2, T3>
{
	public Tuple(T1 a1, T2 a2, T3 a3)
	{
		Item1 = a1;
		Item2 = a2;
		Item3 = a3;
	}
	
	public T1 Item1 {get; set;}
	public T2 Item2 {get; set;}
	public T3 Item3 {get; set;}
}

public class Tuple<T1, T2, T3, T4>
{
	public Tuple(T1 a1, T2 a2, T3 a3, T4 a4)
	{
		Item1 = a1;
		Item2 = a2;
		Item3 = a3;
		Item4 = a4;
	}
	
	public T1 Item1 {get; set;}
	public T2 Item2 {get; set;}
	public T3 Item3 {get; set;}
	public T4 Item4 {get; set;}
}



public class Tuple<T1, T2, T3, T4, T5>
{
	public Tuple(T1 a1, T2 a2, T3 a3, T4 a4, T5 a5)
	{
		Item1 = a1;
		Item2 = a2;
		Item3 = a3;
		Item4 = a4;
		Item5 = a5;
	}
	
	public T1 Item1 {get; set;}
	public T2 Item2 {get; set;}
	public T3 Item3 {get; set;}
	public T4 Item4 {get; set;}
	public T5 Item5 {get; set;}
}
