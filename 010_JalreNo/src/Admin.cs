using JalreNo.Admin;
