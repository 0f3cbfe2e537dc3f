/*
 * Serializable per-house data: sprites, owned counts, prices, worker limit, and the fields
 * puritatea and eficienta.
 */
using System;

[Serializable]
public struct Houses
{
	public UnityEngine.Sprite casaImg;
    public UnityEngine.Sprite[] lucratorImg;
    public long nr_case_Detin;
    public long nr_lucratoriDetin;
    public long max_lucratori;
	public string denumireaCasei;
	public string descrierea;
	public long pretul_1Lucrator;
	public long pretul_1casa;
    public float puritatea;
    public long eficienta;
}
