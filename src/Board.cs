/*
 * Builds and runs a colour-matching board in Unity. Start reads a palette of hex RGB lines and
 * groups it into n groups by one-dimensional k-means on each line's packed value. It writes the
 * groups to a text file, shows them as strips of gems, and lays out a grid of randomly coloured
 * gems whose values are kept in kullan. SwapGems takes one gem per call, swaps two neighbours'
 * kullan entries, starts the arc that Update animates, and calls yatay_sorgu or dikey_sorgu. Those
 * walk Neighbors for same-group runs, then score, respawn and destroy the gems. OnGUI shows the
 * score, the per-group counters and the countdown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Start fills every array and list below once. After that, Update, SwapGems and the two match
/// checks share lastgem, the swap fields, kullan, gems, the k counters and score.
/// </summary>
public class Board : MonoBehaviour
{

    /// <summary>
    /// Row and column counts of the gem grid Start builds; kullan gets GridWidth * GridHeight
    /// entries in row order.
    /// </summary>
    public int GridWidth;
    public int GridHeight;
    /// <summary>
    /// Instantiated for every board gem, preview gem and replacement; the code reads a Gem and a
    /// Renderer from each copy.
    /// </summary>
    public GameObject gemPrefab;

    /// <summary>
    /// Set by SwapGems from the two gems' positions when a swap begins; Update moves gem1 from
    /// gem1Start to gem1End and gem2 the opposite way.
    /// </summary>
    public Vector3 gem1Start;
    public Vector3 gem1End;

    public Vector3 gem2Start;
    public Vector3 gem2End;

    /// <summary>
    /// True from a neighbour swap in SwapGems until Update snaps both gems onto their end
    /// positions.
    /// </summary>
    public bool isSwapping = false;
    public Gem gem1;
    public Gem gem2;
    /// <summary>
    /// Time.time when the current swap began; Movegem and MoveNeggem measure progress from it.
    /// </summary>
    public float startTime;
    /// <summary>
    /// Gem picked by the previous SwapGems call, or null when nothing is picked; a finished swap
    /// clears it.
    /// </summary>
    public Gem lastgem = null;
    /// <summary>
    /// Raised only by successful matches in dikey_sorgu and yatay_sorgu, and shown by OnGUI.
    /// </summary>
    public int score = 0;
    /// <summary>
    /// Number of groups the k-means forms. Start always reads kume[0] to kume[2] and handles at
    /// most five groups, so it has to be 3, 4 or 5.
    /// </summary>
    public int n;
    /// <summary>
    /// Index into gems of the gem being built in Start; gems starts empty, so it always equals the
    /// index of the gem just added.
    /// </summary>
    private int i = 0;
    /// <summary>
    /// Next row of R, G and B written while the palette is read.
    /// </summary>
    private int a = 0;
    private double uzaklik1;
    private double uzaklik2;
    private double uzaklik3;
    private float eleman;
    /// <summary>
    /// Seconds left on the clock; Start sets it, Update lowers it each frame, each match multiplies
    /// by it and OnGUI shows it.
    /// </summary>
    public float times=0;
    /// <summary>
    /// Per-group counters starting at 10; a match of adet gems in group g takes adet off the
    /// matching counter, and OnGUI shows them.
    /// </summary>
    int k1 = 10;
    int k2 = 10;
    int k3 = 10;
    int k4 = 10;
    int k5 = 10;
    /// <summary>
    /// Start far above any real distance, so with n = 3 groups 4 and 5 can never be nearest; they
    /// are only overwritten once n reaches 4 or 5.
    /// </summary>
    double uzaklik4 = 999999999999999999;
    double uzaklik5 = 999999999999999999;
    /// <summary>
    /// Packed palette values in each group after the last k-means pass; the match checks test group
    /// membership with Contains on these lists.
    /// </summary>
    public  List<long> kume1 = new List<long>();
    public  List<long> kume2 = new List<long>();
    public  List<long> kume3 = new List<long>();
    public  List<long> kume4 = new List<long>();
    public List<long> kume5 = new List<long>();
    public long[] kullanilan = new long[75];
    /// <summary>
    /// Packed palette value of each board cell, filled row by row in Start and rewritten by swaps
    /// and refills.
    /// </summary>
    public List<long> kullan = new List<long>();


    [HideInInspector]
    public List<Gem> gems = new List<Gem>();

    /// <summary>
    /// Seconds a swap takes: progress along the arc is elapsed time divided by this value.
    /// </summary>
    public float swapRate = 2f;
    /// <summary>
    /// Smallest run length, counting the starting gem, that dikey_sorgu and yatay_sorgu treat as a
    /// match.
    /// </summary>
    public int amountOfMatch = 3;

	/// <summary>
	/// Red, green and blue of each palette line, from its first three space-separated hex fields;
	/// the palette may have at most 143 lines.
	/// </summary>
	public long[] R = new long[143];
	public long[] G = new long[143];
	public long[] B = new long[143];
    /// <summary>
    /// Copy of each line's packed value; refills draw new cell values from it.
    /// </summary>
    public long[] datas2 = new long[143];
	/// <summary>
	/// Indices in gems of the gems found by yatay_sorgu; dikey_sorgu builds a local list of the
	/// same name instead.
	/// </summary>
	public List<int> destroyernumbers = new List<int>();
   

	/// <summary>
	/// Reads the palette, clusters it, dumps and previews the groups, then lays out the board.
	/// Later code relies on what it leaves in R, G, B, datas2, the kume lists and kullan. It sets
	/// times to 1740, which OnGUI shows as 29:0.
	/// </summary>
	void Start () 
	{ times = 1740;

		// Holds 100 slots per group: group g uses columns 100*g to 100*g+99. A group with more
		// than 100 members runs into the next group's slots, and the last group into the 143 spare
		// slots past them. Only an early pass does that, and each pass fills its slots afresh.
		long[,] datas1 = new long[3,n*100+143];

		// Loads the text asset named renk from a Resources folder; each line is expected to hold
		// three space-separated hex fields.
		TextAsset hexadecimal = (TextAsset)Resources.Load("renk");
		StringReader reader = new StringReader(hexadecimal.text);
		string text = reader.ReadLine ();
		string[] datahex = new string[143];
		long[] datas = new long[143];

		int aa = 0;
		while (text != null) 
		{  
			// Splits on single spaces: fields 0, 1 and 2 become R, G and B, so a line with fewer
			// than three fields throws.
			string[] elements =text.Split (' ');

			R[a] = hex2decimal (elements [0]);
			G[a] = hex2decimal (elements [1]);
			B[a] = hex2decimal (elements [2]);

			datahex[i] = text.Trim ().Replace (" ", string.Empty);
			// The packed value is the whole line with its spaces removed, read as one hex number.
			// For example, a line FF 80 00 gives FF8000, which is 16744448. The clustering
			// measures distance on this single number.
			datas[aa]=hex2decimal(text.Trim ().Replace (" ", string.Empty));
			datas2[aa] = datas[aa];

			a++;
			text = reader.ReadLine ();
		

			aa = aa+1;

		}


        //-------------------k-means


        System.Random rnd2 = new System.Random();
        int say = 3;
		float[,] eskik = new float[3,n];
		// Current centres, one per group, held as packed values.
		long[] kume=new long[n];

		// Centres from the previous pass. Starting at 999 makes the first pass count a change for
		// every centre that does not land on 999.
		float[] kumeesk = new float[n];
		float[,] randomdatas= new float[3,n];
		for (int en = 0; en < n; en++) 
		{

			kumeesk [en] = 999;
		}



		for (int c = 0; c < n; c++) 
		{


            // Starting centres are n different palette values picked at random. Index 0 can never be picked,
            // because the upper bound of Next is exclusive.
            do
                say = rnd2.Next(1, 143);
            while (System.Array.IndexOf(kume, datas [say], 0, c) >= 0);
            
			kume [c] = datas [say];
		}

		int say1 = 0;
		int say2 = 0;
		int say3 = 0;
		int say4 = 0;
        int say5 = 0;
        int dongusayisi = 0;
		// Counts the centres that moved in the last pass. It starts nonzero so the loop runs at
		// least once, and the loop ends on the first pass where no centre moves.
		int durmasayisi = 10;
		// Per-group sums of member values, reset at the start of each pass.
		long[] sd = new long[n];



       
        while(durmasayisi!=0)
		{

			durmasayisi = 0;

			// Fills every slot with a sentinel at each pass, so the dump below can skip the slots
			// no member of the last pass filled.
			for (int k=0;k<n*100;k++)
			{
				datas1 [0, k] = 98989898;
				datas1 [1, k] = 98989898;
				datas1 [2, k] = 98989898;

			}





			say1 = 0;
			say2 = 0;
			say3 = 0;
            say4 = 0;
            say5 = 0;
            kume1.Clear();
			kume2.Clear ();
			kume3.Clear ();
			kume4.Clear ();
            kume5.Clear();
          

            // From the second pass on, this saves the centres the previous pass ended with, so the
            // check at the end compares against them.
            if (dongusayisi!=0) 
			{

				for (int f=0;f<n;f++){

					kumeesk [f] = kume [f];
				}
			}
            dongusayisi++;

			for (int g=0;g<n;g++){
				sd[g] = 0;
			}
			//-----------------kumelerin olusturlmasi-------------
			for (int b = 0; b < 143; b++) 
			{
				// Distance is the absolute difference of packed values. With two hex digits per
				// field, a step in red moves the value 65536 times as much as a step in blue.
				uzaklik1 =System.Math.Abs(datas [b] - kume [0]);
				uzaklik2 =System.Math.Abs (datas [b] - kume [1]);
				uzaklik3 =System.Math.Abs (datas [b] - kume [2]);

				if (n >= 4) 
				{
					
					uzaklik4 =System.Math.Abs (datas [b] - kume [3]);
				}
                if(n==5)
                {
                    uzaklik5 = System.Math.Abs(datas[b] - kume[4]);
                }

				// Each value goes to the first group whose distance no other group beats. Ties
				// among groups 1 to 3 go to the lower group: value 50 with centres 40, 60 and 100
				// gives distances 10, 10 and 50 and lands in group 1.
				if (uzaklik1 <= uzaklik2 && uzaklik1 <= uzaklik3 && uzaklik1 < uzaklik4&&uzaklik1<uzaklik5)
				{
					// Slot say1, in columns 0 to 99, keeps this member's channels for the dump and
					// the preview; kume1 keeps its packed value for the match checks.
					datas1 [0, say1] = R [b];
					datas1 [1, say1] = G [b];
					datas1 [2, say1] = B [b];

                        say1+=1;




                    sd[0] = sd[0] + datas[b];

                    kume1.Add(datas[b]);

                }
				else if(uzaklik2 <= uzaklik1 && uzaklik2 <= uzaklik3&&uzaklik2<=uzaklik4&&uzaklik2<=uzaklik5)
				{
					// Group 2 fills from slot 100, group 3 from 200, group 4 from 300 and group 5
					// from 400, each counted by its own say variable.
					datas1 [0, 100 + say2] = R [b];
					datas1 [1, 100 + say2] = G [b];
					datas1 [2, 100 + say2] = B [b];

					say2=say2+1;

					sd [1] = sd [1] + datas [b];
                    
					kume2.Add(datas[b]);

                }
				else if(uzaklik3 <= uzaklik1 && uzaklik3 <= uzaklik2 && uzaklik3 <= uzaklik4&&uzaklik3<=uzaklik5)
				{
					datas1 [0,200+ say3] = R [b];
					datas1 [1, 200 + say3] = G [b];
					datas1 [2, 200 + say3] = B [b];

					say3=say3+1;

					sd [2] = sd [2] + datas [b];


					kume3.Add(datas[b]);

                }
				else if(uzaklik4 <= uzaklik1 && uzaklik4 <= uzaklik2 && uzaklik4 <= uzaklik3&&uzaklik4<=uzaklik5)
				{
					datas1 [0, 300 + say4] = R [b];
					datas1 [1, 300 + say4] = G [b];
					datas1 [2, 300 + say4] = B [b];

					say4=say4+1;

					sd [3] = sd [3] + datas [b];

					kume4.Add(datas[b]);
				}
				else if(uzaklik5<= uzaklik1 && uzaklik5<= uzaklik2 && uzaklik5 <= uzaklik3 && uzaklik5 <= uzaklik4)
				{
					datas1 [0, 400 + say5] = R [b];
					datas1 [1, 400 + say5] = G [b];
					datas1 [2, 400 + say5] = B [b];

					say5=say5+1;

					sd [4] = sd [4] + datas [b];

					kume5.Add(datas[b]);
				}
			}



			// New centre is the integer mean of the group's values. For example, members 10, 20
			// and 31 give 61 / 3 = 20. A group that this pass left with no members keeps its centre.
			kume [0] = say1 != 0 ? sd [0] / say1 : kume [0];
			kume [1] = say2 != 0 ? sd [1] / say2 : kume [1];
			kume [2] = say3 != 0 ? sd [2] / say3 : kume [2];
			if (n >= 4) 
			{
				kume [3] = say4 != 0 ? sd [3] / say4 : kume [3];
			}
			if (n == 5) 
			{
				kume [4] = say5 != 0 ? sd [4] / say5 : kume [4];

			}
           
			// A centre counts as moved when it differs from its saved float copy. Packed values up
			// to FFFFFF, 16777215, are below 2^24, so they convert to float exactly.
			for (int h = 0; h < n; h++) 
			{

				if (kumeesk [h] != kume [h]) 
				{
					durmasayisi++;
				}
			}

		}



		// Writes the final groups to ssst.txt in the working directory, one colour per line, with
		// a row of plus signs before each group after the first.
		StreamWriter sw = new StreamWriter ("ssst.txt");
		for (int b = 0; b < (100*n); b++) {


			// b % 100 == 0 with b above 0 marks the first slot of groups 2 and up.
			if (b % 100 == 0&&b!=0) {

				sw.WriteLine("++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
			}
			// Slots still holding the sentinel were not filled by any member in the last pass and
			// are skipped.
			if (datas1 [0, b] != 98989898) {




				// X2 writes each channel as two uppercase hex digits, so channels 10, 128 and 255
				// print as 0A80FF.
				sw.WriteLine (
				(datas1 [0, b].ToString ("X2")) + "" + (datas1 [1, b].ToString ("X2")) + "" + (datas1 [2, b].ToString ("X2")));

			}
		
		}
		sw.Flush ();
		sw.Close ();




		// Prints the member counts from the final pass; counts for groups that n leaves out stay
		// 0.
		print ("Eleman sayilari :"+say1+" "+say2+"  "+say3+ " "+say4+ " "+say5);



        System.Random rnd = new System.Random();

        // x walks rows and y walks columns, and each gem is placed at (y, x), so kullan index x *
        // GridWidth + y belongs to the gem at row x, column y. SwapGems and the match checks read
        // kullan at 6 * ycoord + xcoord, which follows this layout when GridWidth is 6.
        for (int x = 0; x < GridHeight; ++x)
		{
			for (int y = 0; y < GridWidth; ++y) 
			{
				int  zz= rnd.Next(1,143);
                kullan.Add(datas[zz]);
				GameObject sprite = Instantiate (gemPrefab, new Vector3 (y, x, 0), Quaternion.identity) as GameObject;
				// Parenting to the board lets the move below shift every board gem along with it.
				sprite.transform.parent = gameObject.transform;
				gems.Add (sprite.GetComponent<Gem> ());
				// gems[i] is the gem just added, because i counts up from 0 alongside gems.
				Renderer rend = gems [i].GetComponent<Renderer> ();
				rend.material.color =new Color(R[zz]/255f,G[zz]/255f,B[zz]/255f,1);

                i++;
			}
		}
        // Moves the board, with its child gems, into its place in the scene once all of them are
        // built.
        gameObject.transform.position = new Vector3(-2f,0.5f, -5.5f);


        // Draws each group's colours as a strip of gems to the right of the board at z -5.5,
        // reading the slots the final pass filled. These gems are not added to gems or parented to
        // the board, so matching never reaches them.
        int ce = 0;
        int sa = 0;
        int dikey = 0;
        // sa only grows within a group, and dikey steps one column after index 0 and after every
        // later 15th index, so the strip climbs while shifting right. Gem 0 sits at (6, 5), gems 1
        // to 15 at x = 7 with y from 6 to 20, and gem 16 at (8, 21).
        for(int ss=0;ss<kume1.Count;ss++)
        {
            GameObject deneme = Instantiate(gemPrefab, new Vector3(dikey + 6, sa + 5, -5.5f), Quaternion.identity) as GameObject;
           
            ce = ce + 1;
            sa = sa + 1;

            Renderer rend = deneme.GetComponent<Renderer>();
            rend.material.color = new Color(datas1[0, ss] / 255f, datas1[1, ss] / 255f, datas1[2, ss] / 255f, 1);
    
            if (ss%15==0)
            {
                dikey=dikey+1;
                
               
                
            }

        }
        ce = 0;
        sa = 0;
        // Three extra columns separate one group's strip from the next; sa is reset, so each strip
        // starts again at y = 5.
        dikey = dikey + 3;
        for (int ss = 0; ss < kume2.Count; ss++)
        {
            GameObject deneme = Instantiate(gemPrefab, new Vector3(dikey+6, sa+5 , -5.5f), Quaternion.identity) as GameObject;

            ce = ce + 1;
            sa = sa + 1;

            Renderer rend = deneme.GetComponent<Renderer>();
            rend.material.color = new Color(datas1[0, 100 + ss] / 255f, datas1[1, 100 + ss] / 255f, datas1[2, 100 + ss] / 255f, 1);

            if (ss % 15 == 0)
            {
                dikey = dikey + 1;



            }
           
        }
        ce = 0;
        sa = 0;
        dikey = dikey + 3;
        for (int ss = 0; ss < kume3.Count; ss++)
        {
            GameObject deneme = Instantiate(gemPrefab, new Vector3(dikey + 6, sa + 5, -5.5f), Quaternion.identity) as GameObject;
            ce = ce + 1;
            sa = sa + 1;

            Renderer rend = deneme.GetComponent<Renderer>();
            rend.material.color = new Color(datas1[0, 200 + ss] / 255f, datas1[1, 200 + ss] / 255f, datas1[2, 200 + ss] / 255f, 1);

            if (ss % 15 == 0)
            {
                dikey = dikey + 1;



            }
           
        }
        // Groups 4 and 5 step one column every 11 gems instead of every 15.
        if (n >= 4)
        {
            ce = 0;
            sa = 0;
            dikey = dikey + 3;
            for (int ss = 0; ss < kume4.Count; ss++)
            {
                GameObject deneme = Instantiate(gemPrefab, new Vector3( dikey + 6, sa + 5, -5.5f), Quaternion.identity) as GameObject;
                ce = ce + 1;
                sa = sa + 1;

                Renderer rend = deneme.GetComponent<Renderer>();
                rend.material.color = new Color(datas1[0, 300 + ss] / 255f, datas1[1, 300 + ss] / 255f, datas1[2, 300 + ss] / 255f, 1);

                if (ss % 11 == 0)
                {
                    dikey = dikey + 1;



                }
               
            }
        }

        if (n == 5)
        {
            ce = 0;
            sa = 0;
            dikey = dikey + 3;
            for (int ss = 0; ss < kume5.Count; ss++)
            {
                GameObject deneme = Instantiate(gemPrefab, new Vector3(dikey + 6, sa + 5, -5.5f), Quaternion.identity) as GameObject;
                ce = ce + 1;
                sa = sa + 1;

                Renderer rend = deneme.GetComponent<Renderer>();
                rend.material.color = new Color(datas1[0, 400 + ss] / 255f, datas1[1, 400 + ss] / 255f, datas1[2, 400 + ss] / 255f, 1);

                if (ss % 11 == 0)
                {
                    dikey = dikey + 1;



                }
                
            }
        }

    }

	// Update is called once per frame
	void Update () 
    {
        // Lowers the remaining time by the length of the last frame.
        times -= Time.deltaTime;

		// While a swap runs, both gems follow arcs from start to end. The swap ends when either
		// gem comes within 0.1 of its end, and then both are snapped exactly onto their ends.
		if(isSwapping)
		{
			Movegem (gem1, gem1End, gem1Start);
			MoveNeggem(gem2,gem2End,gem2Start);


			if (Vector3.Distance (gem1.transform.position, gem1End) < .1f||Vector3.Distance(gem2.transform.position,gem2End)<.1f) 
			{
				gem1.transform.position = gem1End;
				gem2.transform.position = gem2End;

				// Toggles both selectors and clears lastgem, so the next SwapGems call starts a
				// fresh pick.
				gem1.ToogleSelector ();
				gem2.ToogleSelector ();
				lastgem = null;
				isSwapping = false;
			}
		}

      

	}
	public bool checkMatch()
	{
		List<Gem> MatchList = new List<Gem>();
		List<Gem> NeighbourList = new List<Gem>();
		
		return true;
	}

    public void constructMatchList(string color, Gem gem, int XX, int YY, ref List<Gem> MatchList)
    {

    }

	/// <summary>
	/// Puts the gem on an arc. It slerps the start and end offsets taken about the midpoint, pushed
	/// 0.1 back along z so the offsets never point exactly opposite, and then adds the midpoint
	/// back. t is elapsed time over swapRate and Vector3.Slerp clamps it to 0 to 1; with swapRate
	/// 2, one second in puts the gem halfway.
	/// </summary>
	public void Movegem(Gem gemToMove, Vector3 toPos, Vector3 fromPos)
	{
		var mid = (fromPos+toPos) * .5f;
		
		mid -= new Vector3(0f,0f,.1f);

		var mid1 = fromPos - mid;
		var mid2 = toPos - mid;
		
		var t = (Time.time - startTime) / swapRate;
		
		gemToMove.transform.position = Vector3.Slerp(mid1,mid2,t);
		
		gemToMove.transform.position += mid;


       
	}
	/// <summary>
	/// Same computation as Movegem. Update passes it the second gem with start and end reversed, so
	/// that gem runs the same arc the other way.
	/// </summary>
	public void MoveNeggem(Gem gemToMove, Vector3 toPos, Vector3 fromPos)
	{
		var mid = (fromPos+toPos) * .5f;
		
		mid -= new Vector3(0f,0f,.1f);
		
		var mid1 = fromPos - mid;
		var mid2 = toPos - mid;
		
		var t = (Time.time - startTime) / swapRate;
		
		gemToMove.transform.position = Vector3.Slerp(mid1,mid2,t);
		
		gemToMove.transform.position += mid;
	}

	/// <summary>
	/// Parses the string as base 16 into an Int32, then round-trips it through a binary string into
	/// a long; for FF8000 both steps give 16744448. Text that is not hex, or needs more than 32
	/// bits, throws.
	/// </summary>
	long hex2decimal(string hexvalue)
	{
		string bin=System.Convert.ToString(System.Convert.ToInt32(hexvalue,16),2);
		return System.Convert.ToInt64(bin,2);
	}

   
    
    public void TooglePhysics(bool isOn)
    {
    }
	
	/// <summary>
	/// Keeps the pick in lastgem. The first call picks a gem, picking the same gem again drops it,
	/// a gem that is not a neighbour replaces the pick and toggles the old gem's selector, and a
	/// neighbour starts a swap.
	/// </summary>
	public void SwapGems(Gem CurrentGem)
	{
		if (lastgem==null) {
			lastgem = CurrentGem;
        }
		else if (lastgem == CurrentGem) {
			lastgem = null;
		}
		else if (lastgem.isNeighbourWith(CurrentGem)) {
			// The gems trade places: gem1, the earlier pick, runs to the clicked gem's spot, and
			// gem2 runs the reverse.
			gem1Start = lastgem.transform.position;
            
            gem1End = CurrentGem.transform.position;

			gem2Start = CurrentGem.transform.position;
			gem2End = lastgem.transform.position;

			gem1 = lastgem;
			gem2 = CurrentGem;
		
			// Swaps the two cells' values in kullan at once, so the checks below already read the
			// swapped colours while Update animates the move over later frames. In 6 * ycoord +
			// xcoord % 6, % binds tighter than +, so only the column is taken mod 6.
			long or = kullan [6 * (gem1.ycoord) + (gem1.xcoord) % 6];
			kullan [6 * (gem1.ycoord) + (gem1.xcoord) % 6] = kullan [6 * (gem2.ycoord) + (gem2.xcoord) % 6];
			kullan [6 * (gem2.ycoord) + (gem2.xcoord) % 6] = or;
			isSwapping = true;
			// startTime anchors the arc progress in Movegem and MoveNeggem.
			startTime = Time.time;
			for(int d=0;d<5000;d++)
			{


			}
			// A swap inside one column runs the row check through each gem, and a swap inside one
			// row runs the column check. Each call's count is printed.
			if (gem1.xcoord == gem2.xcoord) {

        
                print(yatay_sorgu(CurrentGem, lastgem));
				print (yatay_sorgu(lastgem, CurrentGem));

            }
			if (gem1.ycoord == gem2.ycoord) {
				print (dikey_sorgu( CurrentGem,lastgem));
				print (dikey_sorgu (lastgem, CurrentGem));

			}

		} 
		else
		{
			
			lastgem.ToogleSelector ();
			lastgem = CurrentGem;
		}
	}
    /// <summary>
    /// Counts same-group gems in the column, reaching at most two steps from mygem through the
    /// Neighbors links. If the count reaches amountOfMatch, it scores, refills and destroys. It
    /// returns the count.
    /// </summary>
    public int dikey_sorgu(Gem mygem,Gem lastgem)

    {
        int rengi = 0;//dikey sorgunun hangi kümeye dogu oldugunu belirler
        // adet starts at 1 and destroyed starts with lastgem, so with amountOfMatch 3, two
        // same-group gems found in the column complete a match, and the gem passed as lastgem is
        // removed with them.
        int adet = 1;

        List<Gem> destroyed = new List<Gem>();
    
            destroyed.Add(lastgem);


        // This local list hides the destroyernumbers field, so the field is left as it was.
        List <int> destroyernumbers = new List<int>();

        destroyernumbers.Clear();
        // Records the index in gems of each entry equal to lastgem.
        for(int m=0;m<gems.Count;m++)
        {
            if(gems[m]==lastgem)
            {

                destroyernumbers.Add(m);

            }

        }

         

        //dikey yokmu diye sorgula
        
            foreach (Gem iter in mygem.Neighbors)
            {

                // A neighbour counts when it shares mygem's xcoord, has a different ycoord, and
                // both its kullan value and mygem's lie in kume1. The else-if chain then tries
                // groups 2 to 5 in order and stops at the first group that both values belong to.
                if (iter.xcoord == mygem.xcoord && iter.ycoord != mygem.ycoord && kume1.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]) && kume1.Contains(kullan[6 * mygem.ycoord + (mygem.xcoord)]))
                {


                    // rengi keeps the group of the latest neighbour that matched; it chooses which
                    // counter a successful match reduces.
                    rengi = 1;
                    adet = adet + 1;
                    destroyed.Add(iter);
                    for (int m = 0; m < gems.Count; m++)
                    {
                        if (gems[m] == iter)
                        {

                            destroyernumbers.Add(m);

                        }

                    }

                    // One step further: neighbours of iter in the same column, other than mygem,
                    // whose value is also in kume1. With mygem at ycoord 2 and matching gems at
                    // ycoord 3 and 4, adet reaches 3.
                    foreach (Gem iter1 in iter.Neighbors)
                    {

                        if (mygem != iter1 && iter1.xcoord == iter.xcoord && iter.ycoord != iter1.ycoord && kume1.Contains(kullan[6 * iter1.ycoord + (iter1.xcoord)]) && kume1.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]))
                        {



                            destroyed.Add(iter1);
                            adet = adet + 1;


                            for (int m = 0; m < gems.Count; m++)
                            {
                                if (gems[m] == iter1)
                                {

                                    destroyernumbers.Add(m);

                                }

                            }


                        }




                    }









                }
                else if (iter.xcoord == mygem.xcoord && iter.ycoord != mygem.ycoord && kume2.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]) && kume2.Contains(kullan[6 * mygem.ycoord + (mygem.xcoord)]))
                {

                    
                    // Group 2 branch: the same two-step walk as for group 1, testing kume2.
                    rengi = 2;
                    adet = adet + 1;
                    destroyed.Add(iter);
                    for (int m = 0; m < gems.Count; m++)
                    {
                        if (gems[m] == iter)
                        {

                            destroyernumbers.Add(m);

                        }

                    }

                    foreach (Gem iter1 in iter.Neighbors)
                    {

                        if (mygem != iter1 && iter1.xcoord == iter.xcoord && iter.ycoord != iter1.ycoord && kume2.Contains(kullan[6 * iter1.ycoord + (iter1.xcoord)]) && kume2.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]))
                        {
                            

                            adet = adet + 1;

                            destroyed.Add(iter1);
                            for (int m = 0; m < gems.Count; m++)
                            {
                                if (gems[m] == iter1)
                                {

                                    destroyernumbers.Add(m);

                                }

                            }

                        }




                    }








                }
                else if (iter.xcoord == mygem.xcoord && iter.ycoord != mygem.ycoord && kume3.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]) && kume3.Contains(kullan[6 * mygem.ycoord + (mygem.xcoord)]))
                {
                    

                    
                    // Group 3 branch: the same two-step walk, testing kume3.
                    rengi = 3;
                    adet = adet + 1;
                    destroyed.Add(iter);
                    for (int m = 0; m < gems.Count; m++)
                    {
                        if (gems[m] == iter)
                        {

                            destroyernumbers.Add(m);

                        }

                    }

                    foreach (Gem iter1 in iter.Neighbors)
                    {

                        if (mygem != iter1 && iter1.xcoord == iter.xcoord && iter.ycoord != iter1.ycoord && kume3.Contains(kullan[6 * iter1.ycoord + (iter1.xcoord)]) && kume3.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]))
                        {
                           
                            
                            adet = adet + 1;
                            destroyed.Add(iter1);
                            for (int m = 0; m < gems.Count; m++)
                            {
                                if (gems[m] == iter1)
                                {

                                    destroyernumbers.Add(m);

                                }

                            }
                        }




                    }








                }
                else if (n >= 4 && iter.xcoord == mygem.xcoord && iter.ycoord != mygem.ycoord && kume4.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]) && kume4.Contains(kullan[6 * mygem.ycoord + (mygem.xcoord)]))
                {
                   

                   
                    // Only tried when n is at least 4; with n = 3, kume4 stays empty, so it could
                    // never match anyway.
                    rengi = 4;
                    adet = adet + 1;
                    destroyed.Add(iter);
                    for (int m = 0; m < gems.Count; m++)
                    {
                        if (gems[m] == iter)
                        {

                            destroyernumbers.Add(m);

                        }

                    }

                    foreach (Gem iter1 in iter.Neighbors)
                    {

                        if (mygem != iter1 && iter1.xcoord == iter.xcoord && iter.ycoord != iter1.ycoord && kume4.Contains(kullan[6 * iter1.ycoord + (iter1.xcoord)]) && kume4.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]))
                        {
                           
                           
                            adet = adet + 1;
                            destroyed.Add(iter1);
                            for (int m = 0; m < gems.Count; m++)
                            {
                                if (gems[m] == iter1)
                                {

                                    destroyernumbers.Add(m);

                                }

                            }
                        }




                    }








                }
                else if (n == 5 && iter.xcoord == mygem.xcoord && iter.ycoord != mygem.ycoord && kume5.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]) && kume5.Contains(kullan[6 * mygem.ycoord + (mygem.xcoord)]))
                {
                    
        


                    // Only tried when n is 5, testing kume5 in the same two steps.
                    rengi = 5;
                    adet = adet + 1;
                    destroyed.Add(iter);
                    for (int m = 0; m < gems.Count; m++)
                    {
                        if (gems[m] == iter)
                        {

                            destroyernumbers.Add(m);

                        }



                    }

                    foreach (Gem iter1 in iter.Neighbors)
                    {
                        if (mygem != iter1 && iter1.xcoord == iter.xcoord && iter.ycoord != iter1.ycoord && kume5.Contains(kullan[6 * iter1.ycoord + (iter1.xcoord)]) && kume5.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]))
                        {
                            
                            adet = adet + 1;
                            destroyed.Add(iter1);
                            for (int m = 0; m < gems.Count; m++)
                            {
                                if (gems[m] == iter1)
                                {

                                    destroyernumbers.Add(m);

                                }

                            }
                        }




                    }








                }



            }
           
            // Prints how many gems, including lastgem, would be removed.
            print(destroyed.Count + "  adet");
            // Below amountOfMatch nothing changes, and only the count is returned.
            if (adet >= amountOfMatch)
        {
            
           
            

            
            // Takes the run length off the counter of the group recorded in rengi.
            if (rengi == 1)
            {
                k1 = k1 - adet;
            }
            if (rengi == 2)
            {
                k2 = k2 - adet;
            }
            if (rengi == 3)
            {
                k3 = k3 - adet;
            }
            if (n>=4&&rengi == 4)
            {
                k4 = k4 - adet;
            }
            if (n==5 && rengi == 5)
            {
                k5 = k5 - adet;
            }
            

            // score rises by adet * (int)times / 10 in integer arithmetic, evaluated left to
            // right. For example, 3 gems with 1500.7 s left add 3 * 1500 / 10 = 450.
            score = score + adet * (int)(times) / 10;
            System.Random rnd = new System.Random();
			// Spawns one replacement per removed gem, all at the last removed gem's xcoord minus 2
			// and y 10. Each removed gem's kullan cell gets a random palette value, and the new
			// gem's colour comes from the same line hz.
			for (int m = 0; m < destroyed.Count; m++) 
			{
				int  hz= rnd.Next(1,143);

				GameObject sprite = Instantiate (gemPrefab, new Vector3 (destroyed[destroyed.Count-1].xcoord -2, 10, -5.5f), Quaternion.identity) as GameObject;
				gems.Add (sprite.GetComponent<Gem> ());
				Renderer rend = gems [gems.Count-1].GetComponent<Renderer> ();
				kullan [6 * (destroyed [m].ycoord) + (destroyed [m].xcoord)] = datas2 [hz];
				rend.material.color =new Color(R[hz]/255f,G[hz]/255f,B[hz]/255f,1);

			}
            

            // Hands each removed gem to RemoveNeigbour on each gem in its Neighbors list before
            // the objects are destroyed.
            for(int m=0;m<destroyed.Count;m++)
            {
                for(int k=0;k<destroyed[m].Neighbors.Count;k++)
                {
                    destroyed[m].Neighbors[k].RemoveNeigbour(destroyed[m]);
                }


            }

            
            for(int m=0;m<destroyed.Count;m++)
            {
                    // Unity's Destroy takes the objects away after the current update; gems keeps
                    // the references.
                    Destroy(destroyed[m].gameObject);
                   
            }
           

            
        }
        // Returns the count whether or not it reached a match.
        return adet;




    }
    /// <summary>
    /// Row counterpart of dikey_sorgu: the same two-step walk over Neighbors, but along equal
    /// ycoord, and it fills the destroyernumbers field rather than a local list. On a match it
    /// sorts that list and prints its first three entries. It spawns each replacement above its own
    /// removed gem's xcoord minus 2, at y 6.
    /// </summary>
    public int yatay_sorgu(Gem mygem,Gem lastgem)

    {
        int rengi = 0;//yatay sorgunun hangi kümeye dogu oldugunu belirler
        int adet = 1;

        List<Gem> destroyed = new List<Gem>();
        // Cleared on each call, so the field holds only the indices from the latest row check.
        destroyernumbers.Clear();


        destroyed.Add(lastgem);
        for (int m = 0; m < gems.Count; m++)
        {

            if(gems[m]==lastgem)
            {

                destroyernumbers.Add(m);

            }
           

        }




        //yatay yokmu diye sorgula
      
            foreach (Gem iter in mygem.Neighbors)
            {

                // Row test: same ycoord as mygem, different xcoord, and both kullan values in
                // kume1.
                if (iter.ycoord == mygem.ycoord && iter.xcoord != mygem.xcoord && kume1.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]) && kume1.Contains(kullan[6 * mygem.ycoord + (mygem.xcoord)]))
                {

                    
                    rengi = 1;
                    adet = adet + 1;
                    destroyed.Add(iter);
                    for (int m = 0; m < gems.Count; m++)
                    {
                        if (gems[m] == iter)
                        {

                            destroyernumbers.Add(m);

                        }

                    }

                    // Second step along the row: neighbours of iter with its ycoord, other than
                    // mygem, whose value is also in kume1.
                    foreach (Gem iter1 in iter.Neighbors)
                    {
                        if (mygem != iter1 && iter1.ycoord == iter.ycoord && iter.xcoord != iter1.xcoord && kume1.Contains(kullan[6 * iter1.ycoord + (iter1.xcoord)]) && kume1.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]))
                        {
                            destroyed.Add(iter1);
                            adet = adet + 1;

                            for (int m = 0; m < gems.Count; m++)
                            {
                                if (gems[m] == iter1)
                                {

                                    destroyernumbers.Add(m);
                                }

                            }
                        }




                    }









                }
                else if (iter.ycoord == mygem.ycoord && iter.xcoord != mygem.xcoord && kume2.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]) && kume2.Contains(kullan[6 * mygem.ycoord + (mygem.xcoord)]))
                {

                    
                    // Group 2 branch: the same two-step row walk, testing kume2.
                    rengi = 2;
                    adet = adet + 1;

                    destroyed.Add(iter);
                    for (int m = 0; m < gems.Count; m++)
                    {
                        if (gems[m] == iter)
                        {

                            destroyernumbers.Add(m);

                        }

                    }

                    foreach (Gem iter1 in iter.Neighbors)
                    {

                        if (mygem != iter1 && iter1.ycoord == iter.ycoord && iter.xcoord != iter1.xcoord && kume2.Contains(kullan[6 * iter1.ycoord + (iter1.xcoord)]) && kume2.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]))
                        {

                            

                            adet = adet + 1;
                            destroyed.Add(iter1);
                            for (int m = 0; m < gems.Count; m++)
                            {
                                if (gems[m] == iter1)
                                {

                                    destroyernumbers.Add(m);

                                }

                            }

                        }




                    }







                }
                else if (iter.ycoord == mygem.ycoord && iter.xcoord != mygem.xcoord && kume3.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]) && kume3.Contains(kullan[6 * mygem.ycoord + (mygem.xcoord)]))
                {

                    
                    rengi = 3;
                    adet = adet + 1;
                    destroyed.Add(iter);
                    for (int m = 0; m < gems.Count; m++)
                    {
                        if (gems[m] == iter)
                        {

                            destroyernumbers.Add(m);

                        }

                    }

                    foreach (Gem iter1 in iter.Neighbors)
                    {

                        if (mygem != iter1 && iter1.ycoord == iter.ycoord && iter.xcoord != iter1.xcoord && kume3.Contains(kullan[6 * iter1.ycoord + (iter1.xcoord)]) && kume3.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]))
                        {
                            destroyed.Add(iter1);
                           
                            adet = adet + 1;

                            for (int m = 0; m < gems.Count; m++)
                            {
                                if (gems[m] == iter1)
                                {

                                    destroyernumbers.Add(m);

                                }

                            }

                        }




                    }







                }
                else if (n >= 4 && iter.ycoord == mygem.ycoord && iter.xcoord != mygem.xcoord && kume4.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]) && kume4.Contains(kullan[6 * mygem.ycoord + (mygem.xcoord)]))
                {

                    
                    // Only tried when n is at least 4, since kume4 is empty otherwise.
                    rengi = 4;
                    adet = adet + 1;
                    destroyed.Add(iter);
                    for (int m = 0; m < gems.Count; m++)
                    {
                        if (gems[m] == iter)
                        {

                            destroyernumbers.Add(m);

                        }

                    }

                    foreach (Gem iter1 in iter.Neighbors)
                    {

                        if (mygem != iter1 && iter1.ycoord == iter.ycoord && iter.xcoord != iter1.xcoord && kume4.Contains(kullan[6 * iter1.ycoord + (iter1.xcoord)]) && kume4.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]))
                        {
                            destroyed.Add(iter1);
                            
                            adet = adet + 1;

                            for (int m = 0; m < gems.Count; m++)
                            {
                                if (gems[m] == iter1)
                                {

                                    destroyernumbers.Add(m);
                                }

                            }
                        }




                    }







                }
                else if (n == 5 && iter.ycoord == mygem.ycoord && iter.xcoord != mygem.xcoord && kume5.Contains(kullan[6 * iter.ycoord + (iter.xcoord)]) && kume5.Contains(kullan[6 * mygem.ycoord + (mygem.xcoord)]))
                {

                    
                    rengi = 5;
                    adet = adet + 1;
                    destroyed.Add(iter);
                    for (int m = 0; m < gems.Count; m++)
                    {
                        if (gems[m] == iter)
                        {

                            destroyernumbers.Add(m);

                        }

                    }

                    foreach (Gem iter1 in iter.Neighbors)
                    {
                        if (mygem != iter1 && iter1.ycoord == iter.ycoord && iter.xcoord != iter1.xcoord && kume5.Contains(kullan[6 * iter1.ycoord + (iter1.xcoord)]) && kume5.Contains(kullan[6 * iter.ycoord+ (iter.xcoord)]))
                        {
                            
                             
                            adet = adet + 1;
                            destroyed.Add(iter1);
                            for (int m = 0; m < gems.Count; m++)
                            {
                                if (gems[m] == iter1)
                                {

                                    destroyernumbers.Add(m);

                                }

                            }
                        }




                    }







                }
            }

         

           



        if (adet >= amountOfMatch )
        {
            // Sorting puts the indices in ascending order before the first three are printed.
            destroyernumbers.Sort();
            print(destroyernumbers[0] + " " + destroyernumbers[1] + " " + destroyernumbers[2]);
            // Same integer scoring as dikey_sorgu: with adet 4 and 900.2 s left, score rises by 4
            // * 900 / 10 = 360.
            score = score + adet * (int)(times) / 10;
            System.Random rnd = new System.Random();

            if (rengi == 1)
            {
                k1 = k1 - adet;
            }
            if (rengi == 2)
            {
                k2 = k2 - adet;
            }
            if (rengi == 3)
            {
                k3 = k3 - adet;
            }
            if (n>=4&&rengi == 4)
            {
                k4 = k4 - adet;
            }
            if (n==5&&rengi == 5)
            {
                k5 = k5 - adet;
            }



            // Each replacement appears above its own removed gem, at that gem's xcoord minus 2 and
            // y 6, and takes the colour whose packed value goes into that gem's kullan cell.
            for (int m=0;m<destroyed.Count;m++)
            {
                int hz = rnd.Next(1, 143);
                GameObject sprite = Instantiate (gemPrefab, new Vector3 (destroyed[m].xcoord - 2, 6, -5.5f), Quaternion.identity) as GameObject;
                gems.Add(sprite.GetComponent<Gem> ());
				kullan [6 * (destroyed [m].ycoord) + (destroyed [m].xcoord)] = datas2 [hz];
				Renderer rend = gems [gems.Count-1].GetComponent<Renderer> ();

				rend.material.color =new Color(R[hz]/255f,G[hz]/255f,B[hz]/255f,1);
           

            }
            // Hands each removed gem to RemoveNeigbour on each of its neighbours before
            // destruction.
            for (int m=0;m<destroyed.Count;m++)
            {
                for(int k=0;k<destroyed[m].Neighbors.Count;k++)
                {
                    destroyed[m].Neighbors[k].RemoveNeigbour(destroyed[m]);
                }
               

            }

            

             for(int m=0;m<destroyed.Count;m++)
                {
                    Destroy(destroyed[m].gameObject);
                   
                }
           
           


        }
        return adet;




    }


	/// <summary>
	/// Paints the given gem black and returns its index in gems, found by a linear scan. When the
	/// gem is absent it returns 0, the same as for the first gem.
	/// </summary>
	public int gemBoya(Gem G)
	{
		for (int i = 0; i < gems.Count;i++) {

			if (gems [i] == G) {



				Renderer rend = gems [i].GetComponent <Renderer>();
				rend.material.color =new Color(0,0,0,1);




				return i;
			}
		}
		return 0;

	}

    /// <summary>
    /// Immediate-mode labels, redrawn on every GUI event: the score at x 100, one counter per group
    /// 20 pixels apart with groups 4 and 5 shown only when n allows, and the clock at x 300. The
    /// seconds are not zero-padded, so 65 s shows as 1:5.
    /// </summary>
    void OnGUI()
    {




        GUI.Label(new Rect(100, 10,300,100),"Puan :"+score);
       
        GUI.Label(new Rect(0,10, 300, 100),"Kume 1:"+k1);
        GUI.Label(new Rect(0,30, 300, 100),"Kume 2:"+k2);
        GUI.Label(new Rect(0, 50, 300, 100),"Kume 3:"+k3);
        if(n>=4)
        {
            GUI.Label(new Rect(0, 70, 300, 100),"Kume 4:"+k4);
        }
        if(n==5)
        {
            GUI.Label(new Rect(0, 90, 300, 100), "Kume 5:" + k5);
        }
        // Shows the whole minutes and seconds left, so 89.6 s shows as 1:29.
        GUI.Label(new Rect(300, 10, 300, 100),"Sure:"+((int)times/60).ToString("0")+":"+((int)times%60).ToString("0"));

        
    }

}
