public delegate void SimpleCallBack();
