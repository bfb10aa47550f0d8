/*
 * Item series row with separate male and female names, a detail-image flag and a sort order.
 */
using System;

[System.Serializable]
public class ITEM_SERIES_DATA : DATA
{
	public string male_name;
	public string female_name;
	public bool show_detail_image;
	public int order;
}
