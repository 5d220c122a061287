public delegate void DorderixTask();

