-- QuareRel's database: the tables and columns that the pages' SQL and readers name.
-- Numbers default 0 and yes/no columns (BOOLEAN) default false, as Jet's do; dates the code writes as strings are TEXT.
-- A column that the SQL reads under a second name is a generated column of the first.
create table users (
	ID integer primary key autoincrement,
	userID text, userPwd text, address text, province text, name text, tel text, email text, qq text,
	allMoney integer default 0, dlLevel integer default 0, regDate text);

create table admin (ID integer primary key autoincrement, userName text, userPassword text);

create table news (ID integer primary key autoincrement, title text, author text, body text, newsType text, addDate text);

create table dnsInfo (
	ID integer primary key autoincrement,
	dnsID integer generated always as (ID),
	dnsName text, dnsDescription text, dnsType text,
	dnsDlPrice integer default 0, dnsPrice integer default 0, dnsImage text, tj boolean default 0);

create table dnsShop (
	ID integer primary key autoincrement,
	proID text, proName text, dnsName text, proCount integer default 0, proPrice integer default 0,
	serverType text, useDate integer default 0, cusID text, cusName text, cusContry text, cusEmail text,
	subMoney boolean default 0,
	userID text generated always as (cusID));

create table orderShop (
	ID integer primary key autoincrement,
	orderID integer default 0, cusID text, proID text, proName text, serverType text, useDate integer default 0,
	proPrice integer default 0, buyTime text, cusMoney integer default 0, subMoney boolean default 0,
	proCount integer default 0, kt boolean default 0,
	proMoney integer generated always as (proPrice));
-- dealCart binds subMoney as the text True/False, which Jet stores as a yes/no value: so does this trigger
create trigger orderShopSubMoney after insert on orderShop when typeof(new.subMoney)='text'
begin update orderShop set subMoney=(new.subMoney='True') where ID=new.ID; end;

create table bank (
	ID integer primary key autoincrement,
	userID text, cName text, email text, inMoney integer default 0, sendType text, sendDate text, receive boolean default 0);

create table problems (ID integer primary key autoincrement, userID text, email text, problem text, subDate text, replay text);

-- sample rows; passwords are FormsAuthentication's MD5 hex: admin/admin, demo/demo
insert into admin(userName,userPassword) values ('admin','21232F297A57A5A743894A0E4A801FC3');
insert into users(userID,userPwd,address,province,name,tel,email,qq,allMoney,dlLevel,regDate) values
	('demo','FE01CE2A7FBAC8FAFAED7C982A04E229','北京市海淀区中关村大街1号','北京','张演示','010-12345678','demo@example.com','10000',10000,1,'2026-12-01');

insert into news(title,author,body,newsType,addDate) values
	('本站域名注册全面降价','管理员','.com 国际域名每年只需 60 元。','站内新闻','2026-12-01'),
	('新一代虚拟主机上线','管理员','商务型虚拟主机空间加倍，价格不变。','站内新闻','2026-12-02'),
	('企业邮局支持手机收信','管理员','企业邮局全面支持手机客户端收发邮件。','站内新闻','2026-12-03'),
	('年底网站推广优惠','市场部','年底前购买网站推广服务享受八折优惠。','站外新闻','2026-12-04');

insert into dnsInfo(dnsName,dnsDescription,dnsType,dnsDlPrice,dnsPrice,dnsImage,tj) values
	('.com 国际域名','全球通用|即时生效|免费域名解析','域名注册',50,60,'',1),
	('.cn 国内域名','国家顶级域名|即时生效','域名注册',30,40,'',0),
	('经济型虚拟主机','200M 空间|支持 ASP.NET|赠送 20M 数据库','虚拟主机',250,300,'',1),
	('商务型虚拟主机','1G 空间|独立 IP|赠送 100M 数据库','虚拟主机',700,800,'',0),
	('企业邮局 5 用户','5 个邮箱|每个 1G|防病毒防垃圾','企业邮局',400,500,'',1),
	('企业邮局 20 用户','20 个邮箱|每个 2G|防病毒防垃圾','企业邮局',1200,1500,'',0),
	('搜索引擎推广','主流搜索引擎登录|关键词排名','网站推广',1800,2000,'',1),
	('网址导航推广','知名网址导航收录','网站推广',800,1000,'',0);

-- demo's paid and opened domain order, with its paid cart row (same proID)
insert into dnsShop(proID,proName,dnsName,proCount,proPrice,serverType,useDate,cusID,cusName,cusContry,cusEmail,subMoney) values
	('1','.com 国际域名','demo.com',1,60,'域名注册',1,'demo','Zhang Yanshi','China','demo@example.com',1);
insert into orderShop(orderID,cusID,proID,proName,serverType,useDate,proPrice,buyTime,cusMoney,subMoney,proCount,kt) values
	(100,'demo','1','.com 国际域名','域名注册',1,60,'2026-12-01',10000,1,1,1);
