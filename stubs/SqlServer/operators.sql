-- Stands in for SQL Server: LINQ to SQL compares a bit column with an int ([IsPost] = @p1, @p1 = 1);
-- PostgreSQL has no boolean = integer, so these operators give it one.
CREATE OR REPLACE FUNCTION bool_eq_int(boolean, integer) RETURNS boolean AS 'SELECT $1 = ($2 <> 0)' LANGUAGE sql IMMUTABLE;
CREATE OR REPLACE FUNCTION bool_ne_int(boolean, integer) RETURNS boolean AS 'SELECT $1 <> ($2 <> 0)' LANGUAGE sql IMMUTABLE;
DROP OPERATOR IF EXISTS = (boolean, integer);
DROP OPERATOR IF EXISTS <> (boolean, integer);
CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = bool_eq_int, NEGATOR = <>);
CREATE OPERATOR <> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = bool_ne_int, NEGATOR = =);
-- SQL Server also takes an int into a bit column: ExecuteCommand sends a bool argument as an int
-- (update HJGL_BS_Welder set IsFaceTrain=@p0, @p0 = 0). PostgreSQL's integer to boolean cast is
-- made one that assignments use; changing pg_cast needs a superuser, so setup.sh runs this file as postgres.
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;
