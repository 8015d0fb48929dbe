-- Makes NewPlayerDataBase.sqlite at build (sqlite3). EnterGameIndex 1: the first launch runs the XML sync.

create table NewPlayerTable (EnterGameIndex integer, FirstPlaySlide integer);
insert into NewPlayerTable values(1, 1);
